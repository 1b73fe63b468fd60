/*
 * Runs one chore zone as a timed cycle: idle, then escalated, then emergency. TDList gets
 * job_escalate with ID at each step, and once in emergency the player loses task_missed_score
 * every second. Particle emitters state_1 and state_2 show the current state. While the player is
 * inside the trigger and the zone is not idle, separate space presses are counted. Going past
 * number_of_hits reports the job done, awards score and a chore, and restarts the idle wait.
 */
using UnityEngine;

[System.Serializable]
public class Diningroom_zone_activate : MonoBehaviour {
	public int ID = 2;

	
	public float escalate_time = 6;
	public GameObject state_1;
	public GameObject state_2;
	public bool inrange;
	public int number_of_hits = 5;
	private bool spacebar_depressed = false;
	private int hitcount = 0;
	public int ZoneState;
	public float wait_time;
	private float wait_time_max = 90;
	private float wait_time_min = 30;
	
	public float timer;
	
	public int task_complete_score = 50;
	public int task_missed_score = -10;

	// Use this for initialization
	public void Start () {
		
		ZoneState = 0;
		// With the tutorial setting at 0, the first wait is random between 30 and 91 seconds.
		// Otherwise wait_time keeps its serialized value.
		if(PlayerPrefs.GetInt ("tutEnabled") == 0) {
			wait_time = Random.Range(wait_time_min, wait_time_max +1);
		}
	}
	
	// Update is called once per frame
	public void Update () {
		
		timer += Time.deltaTime;
		if(timer >= wait_time)
			switch(ZoneState) {
			case 0:
				ZoneState = 1;
				wait_time = escalate_time;
				timer = 0;
				GameObject.Find("TDList").SendMessage("job_escalate", ID);
				break;
			case 1:
				ZoneState = 2;
				wait_time = 1;
				timer = 0;
				GameObject.Find("TDList").SendMessage("job_escalate", ID);
				break;
			// Emergency only resets the timer, so the penalty repeats every second until the job
			// is done.
			case 2:
				wait_time = 1;
				timer = 0;
				GameObject.Find ("player").SendMessage("change_score", task_missed_score);
				
				break;
		}
			
		switch(ZoneState) {
		case 0:
			state_1.particleEmitter.emit = false;
			state_2.particleEmitter.emit = false;
			break;
		case 1:
			state_1.particleEmitter.emit = true;
			state_2.particleEmitter.emit = false;
			break;
		case 2:
			state_1.particleEmitter.emit = false;
			state_2.particleEmitter.emit = true;
			break;
		}
		
		// Zone State 1 is read-it
		// Zone state 2 is emergency
		
		// When they're in this zone
		if(inrange == true && ZoneState != 0) {
			if(Input.GetKey(KeyCode.Space)) {
				
				// Counts one hit per press; the flag clears only when space is released.
				if(!spacebar_depressed) {
					hitcount += 1;
					spacebar_depressed = true;
				}
				
			}
			else 
				spacebar_depressed = false;
			
			// The test is strictly greater, so with 5 hits it is the sixth press that finishes the
			// job.
			if(hitcount > number_of_hits) {
				GameObject.Find("TDList").SendMessage("job_done",ID);
				GameObject.Find ("player").SendMessage("change_score",task_complete_score);
				GameObject.Find ("scorekeeper").SendMessage("chore_done",1);
				ZoneState = 0;
				wait_time = Random.Range(wait_time_min, wait_time_max +1);
				timer = 0;
				hitcount = 0;
			}
		}
	}
	
	public void OnTriggerEnter(Collider col) {
		if(col.name == "player") {
			GameObject.Find ("player").SendMessage("locate_player",ID);
			inrange = true;
		}
		
		
	}
	
	public void OnTriggerExit(Collider col) {
		if(col.name != "player") return;
		inrange = false;
		// Leaving resets the press count, so progress does not carry over between visits.
		hitcount = 0;
		spacebar_depressed = false;
		GameObject.Find ("player").SendMessage("locate_player",0);
	}
	
}
