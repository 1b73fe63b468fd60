/*
 * Maps a menu button's index to one action on click, always sending Beep up the hierarchy first.
 * Index 0 loads the scene at build index 1, 1 to 3 drive the tutorial and paging, 4 to 6 pick
 * quality 0 to 2, and 7 to 16 set effects or music volume in quarter steps; any other index only
 * beeps. mMoveUp and mMoveDown set the button's vertical position.
 */
using System;
using System.Collections;
using UnityEngine;
using Application = UnityEngine.Application;

[Serializable]
public class MM_ButtonToggle : MonoBehaviour
{
	public float mButIndex;

	public float mButOffset;

	/// <summary>
	/// Declared as a coroutine so index 3 can wait between its two NextPage messages.
	/// </summary>
	public virtual IEnumerator OnMouseUp()
	{
		SendMessageUpwards("Beep");
		if (mButIndex == 0)
			Application.LoadLevel(1);
		else if (mButIndex == 1)
			SendMessageUpwards("ToggleTutorial");
		else if (mButIndex == 2)
			SendMessageUpwards("NextPage");
		else if (mButIndex == 3)
		{
			SendMessageUpwards("NextPage");
			yield return new WaitForSeconds(0.2f);
			SendMessageUpwards("NextPage");
		}
		else if (mButIndex == 4)
			SendMessageUpwards("ChangeQuality", 0f);
		else if (mButIndex == 5)
			SendMessageUpwards("ChangeQuality", 1f);
		else if (mButIndex == 6)
			SendMessageUpwards("ChangeQuality", 2f);
		else if (mButIndex == 7)
			SendMessageUpwards("ChangeSFXVolume", 0f);
		else if (mButIndex == 8)
			SendMessageUpwards("ChangeSFXVolume", 0.25f);
		else if (mButIndex == 9)
			SendMessageUpwards("ChangeSFXVolume", 0.5f);
		else if (mButIndex == 10)
			SendMessageUpwards("ChangeSFXVolume", 0.75f);
		else if (mButIndex == 11)
			SendMessageUpwards("ChangeSFXVolume", 1f);
		else if (mButIndex == 12)
			SendMessageUpwards("ChangeMUSICVolume", 0f);
		else if (mButIndex == 13)
			SendMessageUpwards("ChangeMUSICVolume", 0.25f);
		else if (mButIndex == 14)
			SendMessageUpwards("ChangeMUSICVolume", 0.5f);
		else if (mButIndex == 15)
			SendMessageUpwards("ChangeMUSICVolume", 0.75f);
		else if (mButIndex == 16)
			SendMessageUpwards("ChangeMUSICVolume", 1f);
	}

	public virtual void mMoveUp()
	{
		Vector3 position = transform.localPosition;
		position.y = mButOffset;
		transform.localPosition = position;
	}

	/// <summary>
	/// Puts the button at local y of -1, while mMoveUp puts it back at mButOffset.
	/// </summary>
	public virtual void mMoveDown()
	{
		Vector3 position = transform.localPosition;
		position.y = -1f;
		transform.localPosition = position;
	}

	public virtual void Main()
	{
	}
}
