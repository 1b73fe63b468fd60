/*
 * Sends NextPage up the hierarchy on click, then blocks more clicks until Update has run the 0.25
 * s cooldown below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MM_ForwardArrowClick : MonoBehaviour
{
	public float clickcurrent;

	public bool canclick;

	public MM_ForwardArrowClick()
	{
		canclick = true;
	}

	public virtual void OnMouseUp()
	{
		if (canclick)
		{
			canclick = false;
			clickcurrent = 0.25f;
			SendMessageUpwards("NextPage");
		}
	}

	public virtual void Update()
	{
		if (!(clickcurrent >= 0))
			canclick = true;
		else
			clickcurrent -= Time.deltaTime;
	}

	public virtual void Main()
	{
	}
}
