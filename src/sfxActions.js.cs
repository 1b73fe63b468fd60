/*
 * Plays the clip at a given index at global effects volume times its local volume; index 1.7
 * truncates to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class sfxActions : MonoBehaviour
{
	public AudioClip[] audioClips;

	public float[] localVolume;

	public virtual void playSndIndex(float clipindex)
	{
		audio.volume = sfxManager.globalSFXVolume * localVolume[(int)clipindex];
		audio.PlayOneShot(audioClips[(int)clipindex]);
	}

	public virtual void Main()
	{
	}
}
