/*
 * Runs a timed chore. After a wait, ZoneState climbs from 0 to 1, then after escalate_time to 2,
 * and each step calls job_escalate on TDList with this ID. In state 2 the player gets
 * task_missed_score every second. While the player is in range and the state is not 0, enough
 * separate space presses finish the job: TDList's job_done, a score bonus, chore_done(0) on the
 * scorekeeper, and a new random wait. Each frame the emitters and the pot multiplier show the
 * current state.
 */
using UnityEngine;

[System.Serializable]
public class stove_zone_activate : MonoBehaviour {
	
	public int ID = 1;
	
	public float escalate_time = 15;
	
	public bool inrange;
	
	public int number_of_hits = 5;
	
	public GameObject prop_pot;
	
	public GameObject state_0;
	public GameObject state_1;
	public GameObject state_2;
	
	private bool spacebar_depressed;
	private int hitcount;
	
	public int ZoneState; //0:nothing to do, 1:lit, 2:on fire
	public int task_complete_score = 50;
	public int task_missed_score = -1;
	public float wait_time;
	private float wait_time_max = 90;
	private float wait_time_min = 30;
	public float timer;
	
	public void Start () {
		ZoneState = 0;
		// A missing key reads as 0. When the value is nonzero, wait_time stays 0, so the very
		// first Update escalates the chore.
		if(PlayerPrefs.GetInt("tutEnabled") == 0){
			// The float overload of Random.Range includes both ends, so the wait falls between 30
			// and 91 seconds.
			wait_time = Random.Range(wait_time_min,wait_time_max+1);
		}
	}
	
	public void Update () {
		
		timer += Time.deltaTime;
		
		if(timer < wait_time){
		
			// waiting... doing nothing.
		
		}else{
		
			switch(ZoneState){
				
				case 0:
				
					ZoneState = 1;
					wait_time = escalate_time; // escalation time
					timer = 0;
					GameObject.Find("TDList").SendMessage("job_escalate",ID);
					break;
					
				case 1:
					
					ZoneState = 2;
					wait_time = 1;
					timer = 0;
					GameObject.Find("TDList").SendMessage("job_escalate",ID);
				break;
				
				case 2:
				
					// State 2 keeps restarting a one-second wait, so the penalty repeats every
					// second until the job is done.
					wait_time = 1;
					timer = 0;
					GameObject.Find("player").SendMessage("change_score",task_missed_score);
				break;
				
				default : break;
				
			}
		}
		
		switch(ZoneState){
			
			case 0:
				state_0.particleEmitter.emit = true;
				state_1.particleEmitter.emit = false;
				state_2.particleEmitter.emit = false;
				
				prop_pot.SendMessage("setmult",0.01f);
			
			break;
			case 1:
				state_0.particleEmitter.emit = false;
				state_1.particleEmitter.emit = true;
				state_2.particleEmitter.emit = false;
				
				prop_pot.SendMessage("setmult",0.05f);
			
			break;
			case 2:
				state_0.particleEmitter.emit = false;
				state_1.particleEmitter.emit = false;
				state_2.particleEmitter.emit = true;
				
				prop_pot.SendMessage("setmult",0.1f);
			
			break;
			default : break;
			
		}
		
		if(inrange && ZoneState!=0){
			if (Input.GetKey (KeyCode.Space)) {
   				   
   				   // Only the change from released to pressed counts, so holding Space adds a
   				   // single hit.
   				   if(!spacebar_depressed){
   				   	
   				   	hitcount++;
   				   	
   				   	spacebar_depressed = true;
   				   }
   				} else {
   				   
   				   spacebar_depressed = false;
   				}
   				 
			// The test is strictly greater than, so with number_of_hits 5 the sixth press
			// completes the job.
			if(hitcount>number_of_hits){
				
				GameObject.Find("TDList").SendMessage("job_done", ID);
				GameObject.Find("player").SendMessage("change_score",task_complete_score);
				GameObject.Find("scorekeeper").SendMessage("chore_done", 0);
				ZoneState = 0;
				
				// Completion returns the stove to state 0 with a fresh 30 to 91 second wait, and
				// the hits are cleared.
				wait_time = Random.Range(wait_time_min,wait_time_max+1);
				
				timer = 0;
				hitcount = 0;
				
			}
		}
	}
	
	public void OnTriggerEnter (Collider col){
		if(col.name == "player"){
			
			GameObject.Find("player").SendMessage("locate_player",ID);
			inrange = true;
		}
	}
	
	/// <summary>
	/// Only the player leaving resets range and the press count.
	/// </summary>
	public void OnTriggerExit (Collider col){
		if(col.name != "player") return;
		inrange = false;
		hitcount = 0;
		spacebar_depressed = false;
		
		GameObject.Find("player").SendMessage("locate_player",0);
	}

	public void Main () {
	
	}
}
