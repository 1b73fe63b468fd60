using UnityEngine;

public class machine_activate : MonoBehaviour {
	
	/// <summary>
	/// ID is reported to the player on entry; leaving does not report 0.
	/// </summary>
	public int ID; //which machine task is this?
	public bool inrange;
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player") {
			GameObject.Find("player").SendMessage("locate_player",ID);
			inrange = true;
		}
		 
		
	}
	
	/// <summary>
	/// Only the player leaving clears inrange.
	/// </summary>
	public void OnTriggerExit (Collider col) {
		if(col.name != "player") return;
		inrange = false;
	}		
}
