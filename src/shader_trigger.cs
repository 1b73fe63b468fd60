/*
 * Sends this trigger's preset as GoTo_State to anything that enters, broadcast to its children;
 * objects with no receiver are ignored.
 */
using UnityEngine;

[System.Serializable]
public class shader_trigger : MonoBehaviour {

	public int preset;

	public void OnTriggerEnter (Collider col) {
		col.BroadcastMessage("GoTo_State", preset, SendMessageOptions.DontRequireReceiver);
	}

	public void Main () {
	
	}
}
