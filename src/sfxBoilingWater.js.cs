/*
 * Fades its sound toward 0.5 while the collider named player is inside the trigger and toward 0
 * after it leaves, scaled by the global effects volume.
 */
using System;
using UnityEngine;

[Serializable]
public class sfxBoilingWater : MonoBehaviour
{
	private float bwVolume;

	private bool isInside;

	private float targetVolume;

	public virtual void FixedUpdate()
	{
		if (isInside)
			targetVolume = 0.5f;
		else
			targetVolume = 0;
		if (bwVolume != targetVolume)
		{
			// With smoothDeltaTime 0.02, t is 0.06, so the first step from 0 reaches 0.03.
			bwVolume = Mathf.Lerp(bwVolume, targetVolume, Time.smoothDeltaTime * 3);
			audio.volume = bwVolume * sfxManager.globalSFXVolume;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.name == "player")
			isInside = true;
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.name == "player")
			isInside = false;
	}

	public virtual void Start()
	{
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
