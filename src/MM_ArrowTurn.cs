/*
 * Turns its object about the y axis each physics step by 50 times the smoothed frame time, and
 * MoveToPos places it at a given local z.
 */
using System;
using UnityEngine;

[Serializable]
public class MM_ArrowTurn : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (!(transform.eulerAngles.y <= 360f))
		{
			Vector3 wrappedAngles = transform.eulerAngles;
			wrappedAngles.y -= 360f;
			transform.eulerAngles = wrappedAngles;
		}
		Vector3 turnedAngles = transform.eulerAngles;
		turnedAngles.y += Time.smoothDeltaTime * 50f;
		transform.eulerAngles = turnedAngles;
	}

	public virtual void MoveToPos(float posz)
	{
		Vector3 position = transform.localPosition;
		position.z = posz;
		transform.localPosition = position;
	}

	public virtual void Main()
	{
	}
}
