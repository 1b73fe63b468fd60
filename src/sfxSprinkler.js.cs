/*
 * Fades its sound toward 0.25 while the player is outside the trigger and toward 0 while inside,
 * scaled by the global effects volume.
 */
using System;
using UnityEngine;

[Serializable]
public class sfxSprinkler : MonoBehaviour
{
	private float currentVolume;

	private bool isOutside;

	private float targetVolume;

	public sfxSprinkler()
	{
		// Starts as outside so the sound is audible before any trigger event.
		isOutside = true;
	}

	public virtual void FixedUpdate()
	{
		if (isOutside)
			targetVolume = 0.25f;
		else
			targetVolume = 0;
		if (currentVolume != targetVolume)
		{
			currentVolume = Mathf.Lerp(currentVolume, targetVolume, Time.smoothDeltaTime * 3);
			audio.volume = currentVolume * sfxManager.globalSFXVolume;
		}
	}

	/// <summary>
	/// Stay rather than Enter sets the flag again on every physics step the player overlaps.
	/// </summary>
	public virtual void OnTriggerStay(Collider col)
	{
		if (col.name == "player")
			isOutside = false;
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.name == "player")
			isOutside = true;
	}

	public virtual void Start()
	{
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
