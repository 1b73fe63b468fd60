using System;
using UnityEngine;

[Serializable]
public class MM_ArrowTurn : MonoBehaviour
{
	public MM_ArrowTurn()
	{
	}

	public virtual void FixedUpdate()
	{
		// Once y exceeds 360 it is wrapped back down, then turned by about 50 degrees per second.
		if (!(((Component)this).transform.eulerAngles.y <= 360f))
		{
			float wrappedY = ((Component)this).transform.eulerAngles.y - 360f;
			Vector3 wrappedAngles = ((Component)this).transform.eulerAngles;
			wrappedAngles.y = wrappedY;
			((Component)this).transform.eulerAngles = wrappedAngles;
		}
		float turnedY = ((Component)this).transform.eulerAngles.y + Time.smoothDeltaTime * 50f;
		Vector3 turnedAngles = ((Component)this).transform.eulerAngles;
		turnedAngles.y = turnedY;
		((Component)this).transform.eulerAngles = turnedAngles;
	}

	public virtual void MoveToPos(float posz)
	{
		Vector3 position = ((Component)this).transform.localPosition;
		position.z = posz;
		((Component)this).transform.localPosition = position;
	}

	public virtual void Main()
	{
	}
}
