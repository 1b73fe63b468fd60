/*
 * Layers four music tracks by how far bots have advanced: the static zone counts, changed by
 * newMusicZone, decide which tracks are audible. Start plays all four together and mutes three, so
 * a layer that comes in later is at the same point as the others. Each FixedUpdate rescales by
 * globalMusicVolume, read from the musicVolume preference.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class newMusicManager : MonoBehaviour
{
	public GameObject mTrack1;

	public GameObject mTrack2;

	public GameObject mTrack3;

	public GameObject mTrack4;

	/// <summary>
	/// Per-track volume scale, indices 0 to 3 for mTrack1 to mTrack4; needs four entries.
	/// </summary>
	public float[] mTVolume;

	public static int numBotsZone1;

	public static int numBotsZone2;

	public static int numBotsZone3;

	public static float globalMusicVolume = 1f;

	public int printNumBotsZone1;

	public int printNumBotsZone2;

	public int printNumBotsZone3;

	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("musicVolume"))
			globalMusicVolume = PlayerPrefs.GetFloat("musicVolume");
		else
			globalMusicVolume = 1f;
		mTrack1.audio.volume = globalMusicVolume * mTVolume[0];
		mTrack2.audio.volume = 0;
		mTrack3.audio.volume = 0;
		mTrack4.audio.volume = 0;
		mTrack1.audio.Play();
		mTrack2.audio.Play();
		mTrack3.audio.Play();
		mTrack4.audio.Play();
	}

	public virtual void UpdateGlobalMusicVolume()
	{
		if (PlayerPrefs.HasKey("musicVolume"))
			globalMusicVolume = PlayerPrefs.GetFloat("musicVolume");
	}

	public virtual void FixedUpdate()
	{
		if (numBotsZone1 < 0)
			numBotsZone1 = 0;
		if (numBotsZone2 < 0)
			numBotsZone2 = 0;
		if (numBotsZone3 < 0)
			numBotsZone3 = 0;
		mTrack1.audio.volume = globalMusicVolume * mTVolume[0];
		// Higher zones also enable every lower layer: with counts 0, 0 and 2, tracks 1 to 4 all
		// play.
		if (numBotsZone1 > 0)
			mTrack2.audio.volume = globalMusicVolume * mTVolume[1];
		else
			mTrack2.audio.volume = 0;
		if (numBotsZone2 > 0)
		{
			mTrack3.audio.volume = globalMusicVolume * mTVolume[2];
			mTrack2.audio.volume = globalMusicVolume * mTVolume[1];
		}
		else
		{
			mTrack3.audio.volume = 0;
		}
		if (numBotsZone3 > 0)
		{
			mTrack4.audio.volume = globalMusicVolume * mTVolume[3];
			mTrack3.audio.volume = globalMusicVolume * mTVolume[2];
			mTrack2.audio.volume = globalMusicVolume * mTVolume[1];
		}
		else
		{
			mTrack4.audio.volume = 0;
		}
		// Copies the statics into instance fields, which the inspector can display.
		printNumBotsZone1 = numBotsZone1;
		printNumBotsZone2 = numBotsZone2;
		printNumBotsZone3 = numBotsZone3;
	}

	public virtual void Main()
	{
	}
}
