/*
 * When the player enters, it sends zone_ID to the vendor and zone_ID plus 6 to the player as its
 * location.
 */
using UnityEngine;

[System.Serializable]
public class sprinkler_purchase_zone : MonoBehaviour {
	
	public GameObject vendor;
	
	public int zone_ID;
	
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player"){
			vendor.SendMessage("enter_zone",zone_ID);
		
			GameObject.Find("player").SendMessage("locate_player",zone_ID+6);
		}
	
	}
	
	public void Main () {
	
	}
}
