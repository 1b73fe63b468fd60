using System;
using UnityEngine;

[Serializable]
public class sfxSprinkler : MonoBehaviour
{
	private float bwVolume;

	private bool isInside;

	private float targetVolume;

	/// <summary>
	/// The logic is the reverse of boiling water: loud (0.25) when the player is outside and silent
	/// while the player stays in the trigger.
	/// </summary>
	public sfxSprinkler()
	{
		isInside = true;
	}

	public virtual void FixedUpdate()
	{
		if (isInside)
			targetVolume = 0.25f;
		else
			targetVolume = 0;
		if (bwVolume != targetVolume)
		{
			bwVolume = Mathf.Lerp(bwVolume, targetVolume, Time.smoothDeltaTime * 3);
			audio.volume = bwVolume * sfxManager.globalSFXVolume;
		}
	}

	public virtual void OnTriggerStay(Collider col)
	{
		if (col.name == "player")
			isInside = false;
	}

	public virtual void OnTriggerExit(Collider col)
	{
		if (col.name == "player")
			isInside = true;
	}

	public virtual void Start()
	{
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
