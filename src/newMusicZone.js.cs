/*
 * Counts living bots into newMusicManager's static zone tallies as they enter this trigger. A
 * collider tagged FBOT counts only if its frenemy_AI_2 reports amIDead false and current_zone one
 * below zoneType; it then moves from the lower tally into this one and is sent enter_zone with
 * zoneType.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;

[Serializable]
public class newMusicZone : MonoBehaviour
{
	public float zoneType;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "FBOT")
		{
			object obj = col.GetComponent(typeof(frenemy_AI_2));
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "amIDead"), false))
			{
				// Zone 1 only adds, as there is no tally for zone 0; a bot whose current_zone is
				// not one below, for instance on entering the same zone again, is ignored and not
				// counted twice.
				if (zoneType == 1)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "current_zone"), 0))
					{
						newMusicManager.numBotsZone1 = checked(newMusicManager.numBotsZone1 + 1);
						col.SendMessage("enter_zone", zoneType, SendMessageOptions.DontRequireReceiver);
					}
				}
				else if (zoneType == 2)
				{
					if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "current_zone"), 1))
					{
						newMusicManager.numBotsZone2 = checked(newMusicManager.numBotsZone2 + 1);
						newMusicManager.numBotsZone1 = checked(newMusicManager.numBotsZone1 - 1);
						col.SendMessage("enter_zone", zoneType, SendMessageOptions.DontRequireReceiver);
					}
				}
				else if (zoneType == 3 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "current_zone"), 2))
				{
					newMusicManager.numBotsZone3 = checked(newMusicManager.numBotsZone3 + 1);
					newMusicManager.numBotsZone2 = checked(newMusicManager.numBotsZone2 - 1);
					col.SendMessage("enter_zone", zoneType, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
