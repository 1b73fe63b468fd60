/*
 * Sends PrevPage up the hierarchy on click, then ignores further clicks until the 0.25 s cooldown
 * that Update counts down drops below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MM_BackwardArrowClick : MonoBehaviour
{
	public float clickcurrent;

	public bool canclick;

	public MM_BackwardArrowClick()
	{
		canclick = true;
	}

	public virtual void OnMouseUp()
	{
		if (canclick)
		{
			canclick = false;
			clickcurrent = 0.25f;
			SendMessageUpwards("PrevPage");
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
