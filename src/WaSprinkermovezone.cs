/*
 * Slides the object along local X. A value swinging between about ±45 at 10 units per second maps
 * to an X of -cPos/10, so the object travels about ±4.5.
 */
using UnityEngine;

[System.Serializable]
public class WaSprinkermovezone : MonoBehaviour
{
	public bool cEnabled = true;
	public float cDirection = 1f;								// The current direction of animation 1 or -1
	public float cPos;
	private float cSpeed = 10f;
	
	public void FixedUpdate()	
	{
		if (cPos > 45f) {
			cDirection = -1f;
		}
		if (cPos < -45f) {
			cDirection = 1f;
		}
		if (cEnabled) cPos = cPos + cDirection*Time.smoothDeltaTime*cSpeed;
		float posz;
		posz = -cPos/10f;
		Vector3 position = transform.localPosition;
		position.x = posz;
		transform.localPosition = position;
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
