/*
 * Turns trigger traffic into a dirt level. Each collider entering adds one to traffic_count; above
 * 10 and above 20 this sets dirt_state to 1 or 2 and sets the DIRTFX emission rate. When the
 * player enters a dirty patch, space presses are counted, and times_to_clean presses reset the
 * traffic.
 */
using UnityEngine;

[System.Serializable]
public class DirtScript :  MonoBehaviour {
	
	private int ID = 8; // change this for every script
	
	public bool cleaning;
	public float traffic_count;
	public int dirt_state;
	
	public int times_to_clean = 3;
	private int hitcount = 0;
	private bool spacebar_depressed = false;

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		// Example: 15 entries give state 1 at 20 particles, and 21 give state 2 at 50.
		if(traffic_count > 10 && traffic_count <= 20 ) {
			dirt_state = 1;
			transform.Find("DIRTFX").particleEmitter.emit = true;
			transform.Find("DIRTFX").particleEmitter.minEmission = 20;
			transform.Find("DIRTFX").particleEmitter.maxEmission = 20;
		} else if(traffic_count > 20 ) {
			dirt_state = 2;
			transform.Find("DIRTFX").particleEmitter.emit = true;
			transform.Find("DIRTFX").particleEmitter.minEmission = 50;
			transform.Find("DIRTFX").particleEmitter.maxEmission = 50;
		} else {
			dirt_state = 0;
			transform.Find("DIRTFX").particleEmitter.emit = false;
		}
		
		// do some cleaning check
		if(cleaning && dirt_state > 0) {
			if(Input.GetKey(KeyCode.Space)) {
				
				if(!spacebar_depressed) {
					hitcount += 1;
					spacebar_depressed = true;
				}
				
				
			}
			else 
				spacebar_depressed = false;
		}
		
		// Clearing traffic_count here makes the next frame drop dirt_state to 0 and stop the
		// emitter.
		if(hitcount >= times_to_clean) {
			traffic_count = 0;
			hitcount = 0;
			GameObject.Find ("player").SendMessage("locate_player",0);
		}
	}
	
	public void OnTriggerEnter (Collider col) {
		// Every collider counts as traffic, the player included.
		traffic_count += 1;
		if(col.name == "player" && dirt_state > 0) {
			cleaning = true;
			GameObject.Find ("player").SendMessage("locate_player",ID);
			
			GameObject.Find ("player").SendMessage("rotate_point_set",transform);
		}
	}
	
	public void OnTriggerExit (Collider col) {
		if(col.name == "player") {
			cleaning = false;
			hitcount = 0;
		}
	}
}
