using UnityEngine;

/// <summary>
/// Station that escalates from idle (0) through two broken states (1, 2), charging the missed score
/// once per second while at 2 until the player fixes it by tapping space in range.
/// </summary>
public class toilet_zone_activate : MonoBehaviour {
	
	//Task specific activation parameters
	//This is used to identify the station to the player.
	public int ID = 4;
	
	public float escalate_time = 6;
	
	public GameObject plunging;
	public GameObject state_1;
	public GameObject state_2;
	
	public bool inrange = false;
	
	//This variable defines how many times space must be pressed in order
	//to complete the job.
	public int number_of_hits = 5;
	
	private bool spacebar_depressed = false;
	private int hitcount = 0;
		
	public int ZoneState;
	
	public int task_complete_score = 50;
	public int task_missed_score = -10;
	
	public float wait_time;
	private float wait_time_max = 90;
	private float wait_time_min = 30;
	public float timer = 0.0f;

	public bool plunged = false;
	
	public void Start ()
	{
		ZoneState = 0;
		
		// With the tutorial enabled wait_time is left at its default, so the first breakdown is
		// timed by whatever the tutorial sets.
		if ( PlayerPrefs.GetInt("tutEnabled") == 0 )
			wait_time = Random.Range(wait_time_min, wait_time_max + 1);
	}
	
	public void Update()
	{
		//advance the timer one dt
		timer += Time.deltaTime;

		//once the timer has reached the wait_time, do something...
		if (timer >= wait_time)
		{
			//call an appropriate animation object depending on ZoneState
			switch (ZoneState)
			{
			case 0:
				ZoneState = 1;
				// State 1 lasts escalate_time seconds before going to 2; with the default 6 the
				// station is fully busted 6 s after first breaking.
				wait_time = escalate_time;
				timer = 0;
				
				//start escalation animation
				GameObject.Find("TDList").SendMessage("job_escalate", ID);
				break;
			case 1:
				//This station becomes busted, but has unlimited time to show it
				ZoneState = 2;
				wait_time = 1;
				timer = 0;
				
				//start escalation animation
				GameObject.Find("TDList").SendMessage("job_escalate", ID);
				break;
			case 2:
				// Re-arming at one second makes the penalty repeat: a station left busted for 10 s
				// costs about 10 * -10 = -100.
				wait_time = 1;
				timer = 0;
				
				//They didn't fix it in time.
				GameObject.Find("player").SendMessage("change_score", task_missed_score);
				break;
			}
		}
		
		switch( ZoneState ){
			case 0:
				// While plunged is set, only the plunging effect shows, whatever the state.
				if( !plunged ){
					state_1.particleEmitter.emit = false;
					state_2.particleEmitter.emit = false;
					plunging.particleEmitter.emit = false;
				}else{
					state_1.particleEmitter.emit = false;
					state_2.particleEmitter.emit = false;
					plunging.particleEmitter.emit = true;
				}
			break;
			case 1:
				if( !plunged ){
					state_1.particleEmitter.emit = true;
					state_2.particleEmitter.emit = false;
					plunging.particleEmitter.emit = false;
				}else{
					state_1.particleEmitter.emit = false;
					state_2.particleEmitter.emit = false;
					plunging.particleEmitter.emit = true;
				}
			break;
			case 2:
				if( !plunged ){
					state_1.particleEmitter.emit = false;
					state_2.particleEmitter.emit = true;
					plunging.particleEmitter.emit = false;
				}else{
					state_1.particleEmitter.emit = false;
					state_2.particleEmitter.emit = false;
					plunging.particleEmitter.emit = true;
				}
			break;
		}
		
		if( inrange && ZoneState != 0 )
		{	
			//fixup timing for space bar responsiveness....
			if (Input.GetKey (KeyCode.Space))
			{
				// Counts one hit per press, not per frame held; the flag is cleared only when the
				// key is released.
				if (!spacebar_depressed)
				{
					hitcount++;
					spacebar_depressed = true;
				}
			}
			else
				spacebar_depressed = false;

			// Strictly greater, so number_of_hits 5 needs six separate presses.
			if (hitcount > number_of_hits)
			{
				ZoneState = 0;
				// The + 1 lets the float range reach 91, giving a delay from 30 to 91 seconds.
				wait_time = Random.Range(wait_time_min, wait_time_max + 1);
				timer = 0;
				hitcount = 0;

				//Set the job
				GameObject.Find("TDList").SendMessage("job_done", ID);
				GameObject.Find("player").SendMessage("change_score", task_complete_score);
				
				GameObject.Find("scorekeeper").SendMessage("chore_done", 3);
			}
		}
	}
	
	public void plumber(bool working){
		plunged = working;
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.name == "player")
		{
			GameObject.Find("player").SendMessage("locate_player", ID);
			inrange = true;
		}
	}
	
	/// <summary>
	/// Leaving the zone drops partial progress, so the presses must all be made in one visit.
	/// </summary>
	public void OnTriggerExit(Collider col)
	{
		if(col.name != "player") return;
		inrange = false;
		hitcount = 0;
		spacebar_depressed = false;
		GameObject.Find("player").SendMessage("locate_player", 0);
	}
}
