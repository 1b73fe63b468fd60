/*
 * When an object named "player" leaves this trigger, it sends zone 0 to the vendor and location 0
 * to the player.
 */
using UnityEngine;

[System.Serializable]
public class exit_zone : MonoBehaviour {
	
	public GameObject vendor;
	
	public int zone_ID;
	
	public void OnTriggerExit (Collider col) {
		if(col.name == "player"){
			vendor.SendMessage("enter_zone",0);
		
			GameObject.Find("player").SendMessage("locate_player",0);
		}
	
	}
	
	public void Main () {
	
	}
}
