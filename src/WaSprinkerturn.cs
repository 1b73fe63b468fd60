/*
 * Swings the world Z angle between about ±45 degrees at 10 degrees per second. The limits are
 * checked before each step, so the angle can pass 45 slightly before it turns. StopMove and
 * StartMove pause or resume it.
 */
using UnityEngine;

[System.Serializable]
public class WaSprinkerturn : MonoBehaviour
{
	public bool cEnabled = true;
	public float cDirection = 1f;								// The current direction of animation 1 or -1
	public float  cRotation;
	private float cSpeed = 10f;
	
	public void FixedUpdate()	
	{
		if (cRotation > 45f) {
			cDirection = -1f;
		}
		if (cRotation < -45f) {
			cDirection = 1f;
		}
		if (cEnabled) cRotation = cRotation + cDirection*Time.smoothDeltaTime*cSpeed;
		float rotz;
		rotz = cRotation;
		Vector3 angles = transform.eulerAngles;
		angles.z = rotz;
		transform.eulerAngles = angles;
	}
	public void StopMove()
	{
		cEnabled = false;
	}
	public void StartMove()
	{
		cEnabled = true;
	}
}
