/*
 * Sweeps the object's local Y angle back and forth between about ±45 degrees at 40 degrees per
 * second, reversing at each limit. StopMove and StartMove freeze or resume the sweep.
 */
using UnityEngine;
[System.Serializable]
public class ClSprinkerturn : MonoBehaviour
{
	public bool cEnabled = true;
	public float cDirection = 1f;								// The current direction of animation 1 or -1
	public float cRotation;
	private float cSpeed = 40f;
	private float cTickSpeed = 0.1f;
	
	public void FixedUpdate()	
	{
		if (cRotation > 45f) {
			cDirection = -1f;
		}
		if (cRotation < -45f) {
			cDirection = 1f;
		}
		if (cEnabled) cRotation = cRotation + cDirection*Time.smoothDeltaTime*cSpeed;
		cTickSpeed = cTickSpeed - Time.smoothDeltaTime;
		
		// The angle is written to the transform only every 0.2 s (the first time after 0.1 s), so
		// the turn moves in steps, not smoothly.
		if (cTickSpeed<0){
			cTickSpeed = 0.2f;
			Vector3 angles = transform.localEulerAngles;
			angles.y = cRotation;
			transform.localEulerAngles = angles;
		}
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
