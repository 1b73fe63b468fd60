/*
 * Plays its sound from the start at a caller-chosen volume.
 */
using System;
using UnityEngine;

[Serializable]
public class sfxChores : MonoBehaviour
{
	public virtual void playSoundAtVolume(float vol)
	{
		audio.volume = vol;
		audio.Play();
	}

	public virtual void Main()
	{
	}
}
