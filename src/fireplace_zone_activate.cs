/*
 * Runs a fireplace chore that gets worse over time. Stage 0 lasts a random wait. Stage 1 then
 * lasts escalate_time seconds, and each change of stage is reported to TDList. Stage 2 sends
 * task_missed_score to the player once every second. Each frame the emitter for the current stage
 * is switched on and a light multiplier is sent. While the player is inside the trigger and the
 * stage is not 0, separate space-bar presses are counted. Going past number_of_hits reports the
 * job done, adds to the score and restarts at stage 0 with a new random wait.
 */
using UnityEngine;

public class fireplace_zone_activate : MonoBehaviour {
	
	public int ID = 3;
	public float escalate_time = 15;
	public bool inrange;
	public int number_of_hits = 5;
	public GameObject fp_light;
	public GameObject state_0;
	public GameObject state_1;
	public GameObject state_2;
	
	private bool spacebar_depressed = false;
	private int hitcount = 0;
	
	public int ZoneState;
	public int task_complete_score = 50;
	public int task_missed_score = -1;
	public float wait_time;
	private float wait_time_max = 90;
	private float wait_time_min = 30;
	public float timer = 0;
	
	//initialize zone's state & wait_time value
	public void Start() {
		ZoneState = 0;
		
		// Random.Range with float arguments includes both ends, so the wait is 30 to 91 seconds.
		// When the tutorial flag is nonzero, wait_time keeps its inspector value.
		if( PlayerPrefs.GetInt("tutEnabled") == 0 )
		wait_time = Random.Range(wait_time_min, wait_time_max+1);
	}
	
	public void Update () {
		timer += Time.deltaTime;
		
		//Set ZoneState to 1 if no action has been taken in waitTime seconds
		if(timer >= wait_time) {
			switch(ZoneState) { 
				case 0:
					ZoneState = 1;
					wait_time = escalate_time;
					timer = 0;
					GameObject.Find("TDList").SendMessage("job_escalate",ID);
					break;
				case 1:
					ZoneState = 2;
					// A wait of 1 in stage 2 makes the case below repeat, giving one penalty per
					// second until the chore is done.
					wait_time = 1;
					timer = 0;
					GameObject.Find("TDList").SendMessage("job_escalate",ID);
					break;
					
				case 2:
					wait_time = 1;
					timer = 0;
					GameObject.Find("player").SendMessage("change_score",task_missed_score);
					break;
					
			}
		}
		
		switch(ZoneState) { 
			case 0:
				state_0.particleEmitter.emit = true;
			    state_1.particleEmitter.emit = false;
				state_2.particleEmitter.emit = false;
				fp_light.SendMessage("setmult",.4f);
				break;
			case 1:
				state_0.particleEmitter.emit = false;
			    state_1.particleEmitter.emit = true;
				state_2.particleEmitter.emit = false;
				fp_light.SendMessage("setmult",.05f);
				break;
				
			case 2:
				state_0.particleEmitter.emit = false;
			    state_1.particleEmitter.emit = false;
				state_2.particleEmitter.emit = true;
				fp_light.SendMessage("setmult",.10f);
				break;
				
		}
		
		//Begin Minigame?
		if(inrange && ZoneState != 0) {
			
			if( Input.GetKey(KeyCode.Space)) {
				// spacebar_depressed counts only the press and not the hold, so holding the key
				// adds one hit. Releasing it arms the next press.
				if(!spacebar_depressed) {
					hitcount += 1;
					spacebar_depressed = true;
				}
			}
			else { 
				spacebar_depressed = false;
			}
			
			
			// The test is strictly greater than, so with number_of_hits at 5 it takes six presses.
			if(hitcount > number_of_hits) { 
				GameObject.Find("TDList").SendMessage("job_done",ID);
				GameObject.Find("player").SendMessage("change_score",task_complete_score);
				GameObject.Find("scorekeeper").SendMessage("chore_done",2);
				ZoneState = 0;
				wait_time = Random.Range(wait_time_min, wait_time_max+1);
				timer = 0;
				hitcount = 0;
			}
		}
		
		
		
	}
	
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player") {
			// The player is sent this zone's ID on entry and 0 on exit.
			GameObject.Find("player").SendMessage("locate_player",ID);
			inrange = true;
		}
		 
		
	}
	
	/// <summary>
	/// Only the player leaving resets the tap count.
	/// </summary>
	public void OnTriggerExit (Collider col) {
		if(col.name != "player") return;
		inrange = false;
		hitcount = 0;
		spacebar_depressed = false;
		GameObject.Find("player").SendMessage("locate_player",0);
	}		
	
}
