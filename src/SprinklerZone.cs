/*
 * Marks a spot where the player can place a sprinkler. While the player stands in the trigger, the
 * zone reads player_carry from player_script_v1 and shows the matching preview objects. A fresh
 * space press instantiates the carried prefab here, clears the carry, and notifies scorekeeper and
 * TDList. It then deactivates the zone, which hides its previews from then on.
 */
using UnityEngine;

[System.Serializable]
public class SprinklerZone : MonoBehaviour {
	public bool show_preview = false;
	private GameObject player;
	
	public GameObject wavy;
	public GameObject impact1;
	public GameObject impact2;
	public GameObject omni;
	
	public GameObject wavy_prefab;
	public GameObject impact_prefab;
	public GameObject omni_prefab;
	
	public int preview_type;
	/// <summary>
	/// Starts true, so a press counts only after space has been seen released while the preview
	/// shows.
	/// </summary>
	public bool spacebar_depressed = true;
	public bool isactive = true;
	
	
	// Update is called once per frame
	public void Update () {
		if (isactive)
		{
			// player stays null until the player first enters the trigger, so preview_type keeps
			// its value until then.
			if (player)
			{
				player_script_v1 player_script = player.GetComponent(typeof(player_script_v1)) as player_script_v1;
				preview_type = player_script.player_carry;
			}

			if(show_preview) {
				
				// Do the preview indicator
				switch(preview_type) {
				// A carry of 2 shows both impact previews. Values outside 0 to 3 leave the
				// previews as they were.
				case 0:
					// Nothing
					wavy.active = false;
					impact1.active = false;
					impact2.active = false;
					omni.active = false;
					break;
				case 1: // wavey
					wavy.active = true;
					impact1.active = false;
					impact2.active = false;
					omni.active = false;
					break;
				case 2: // impact
					wavy.active = false;
					impact1.active = true;
					impact2.active = true;
					omni.active = false;
					break;
				case 3: // omni
					wavy.active = false;
					impact1.active = false;
					impact2.active = false;
					omni.active = true;
					break;
				}
				

				
				
				if(Input.GetKey(KeyCode.Space)) {
					if(!spacebar_depressed){
						
						
						player_script_v1 player_script = player.GetComponent(typeof(player_script_v1)) as player_script_v1;
						switch(preview_type) {
						case 1: // wavey
							Instantiate(wavy_prefab,transform.position,transform.rotation);
							player_script.player_carry = 0;	
							// Sends the carry minus one, so wavy, impact and omni report 0, 1 and
							// 2.
							GameObject.Find ("scorekeeper").SendMessage("sprinkler_placed",preview_type-1);
							GameObject.Find ("TDList").SendMessage("changeCurrentLabel",0);	
							// Once isactive is false, Update hides all previews and ignores
							// further presses.
							isactive=false;
							break;
						case 2: // impact
							Instantiate(impact_prefab,transform.position,transform.rotation);
							player_script.player_carry = 0;
							GameObject.Find ("scorekeeper").SendMessage("sprinkler_placed",preview_type-1);
							GameObject.Find ("TDList").SendMessage("changeCurrentLabel",0);	
							isactive=false;
							break;
						case 3: // omni
							Instantiate(omni_prefab,transform.position,transform.rotation);
							player_script.player_carry = 0;	
							GameObject.Find ("scorekeeper").SendMessage("sprinkler_placed",preview_type-1);	
							GameObject.Find ("TDList").SendMessage("changeCurrentLabel",0);	
							isactive=false;
							break;
						}
						
						
					}
					// Set whatever the switch did, so holding space places at most once, and a
					// carry of 0 still uses up the press.
					spacebar_depressed = true;
				} else
					spacebar_depressed = false;
				
			} else { // always hide
				
				wavy.active = false;
				impact1.active = false;
				impact2.active = false;
				omni.active = false;
				
				
			}
		}
		else
		{
			wavy.active = false;
			impact1.active = false;
			impact2.active = false;
			omni.active = false;
		}
	}
	
	
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player") {
			player = col.gameObject;
			show_preview = true;
		}
	}
	
	public void OnTriggerExit (Collider col) {
		if(col.name == "player") {
			show_preview = false;
			// Set on exit, so re-entering with space held waits for a fresh press.
			spacebar_depressed = true;
		}
	}
}
