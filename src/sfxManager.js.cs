/*
 * Holds the global effects volume that sfxActions, sfxBoilingWater and sfxSprinkler multiply in,
 * loaded from the sfxVolume preference with 1 as default.
 */
using System;
using UnityEngine;

[Serializable]
public class sfxManager : MonoBehaviour
{
	public static float globalSFXVolume = 1f;

	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("sfxVolume"))
			globalSFXVolume = PlayerPrefs.GetFloat("sfxVolume");
		else
			globalSFXVolume = 1f;
	}

	public virtual void UpdateGlobalSFXVolume()
	{
		if (PlayerPrefs.HasKey("sfxVolume"))
			globalSFXVolume = PlayerPrefs.GetFloat("sfxVolume");
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
