/*
 * On the first trigger entry by an object tagged FBOT, asks messageSys to play messageIndex and
 * TDList to start flickering, then ignores later entries.
 */
using UnityEngine;

[System.Serializable]
public class FireMessageOnce : MonoBehaviour {
	public int messageIndex;
	private GameObject notify;
	public bool hasBeenFired;
	// Use this for initialization
	public void Start () {
		notify = GameObject.Find("messageSys");
	}
	
	public void OnTriggerEnter (Collider col) {

		if (col.gameObject.tag=="FBOT" && !hasBeenFired)
		{
            notify.SendMessage("play_message", messageIndex);
            GameObject.Find("TDList").SendMessage("startflickr");
            hasBeenFired=true;
		}

	}
}
