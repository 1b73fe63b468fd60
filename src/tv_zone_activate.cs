using UnityEngine;
using System.Collections;

/// <summary>
/// Same breakdown cycle as the toilet, plus a channel change shown after each fix.
/// </summary>
public class tv_zone_activate : MonoBehaviour {
	
	//Task specific activation parameters
	//This is used to identify the station to the player.
	public int ID = 5;
	
	public float escalate_time = 6;
	
	public bool inrange = false;
	
	//This variable defines how many times space must be pressed in order
	//to complete the job.
	public int number_of_hits = 5;
	
	//screens holds one game object per channel; index 0 is the busted screen.
	public GameObject[] screens;
	
	//this is used to determine which screen is displayed...
	public int curr_screen_num = 1;
	
	private bool spacebar_depressed = false;
	private int hitcount = 0;
	
	//each time this number gets broken, the channel changes...
	public int cycle = 1;
	
	public int ZoneState;
	
	public int task_complete_score = 50;
	public int task_missed_score = -10;
	
	public float wait_time;
	private float wait_time_max = 90;
	private float wait_time_min = 30;
	public float timer = 0.0f;
	
	public Transform tv_location;
	
	public void Start ()
	{
		ZoneState = 0;
		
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
				wait_time = 1;
				timer = 0;
				
				//They didn't fix it in time.
				GameObject.Find("player").SendMessage("change_score", task_missed_score);
				break;
			}
		}
		
		switch (ZoneState)
		{
		case 0:
			// Re-enabled every frame while idle, so the current channel shows again after the
			// busted screen is cleared.
			screens[curr_screen_num].active = true;
			break;
		case 1:			
			//Do Nothing...
			break;
		case 2:
			// Hides the channel once and switches to screen 0, the busted screen; later frames
			// only keep screen 0 on.
			if (curr_screen_num != 0)
			{
				screens[curr_screen_num].active = false;
				curr_screen_num = 0;
			}			
			screens[curr_screen_num].active = true;
			break;
		}
		
		if( inrange && ZoneState != 0 )
		{	
			//fixup timing for space bar responsiveness....
			if (Input.GetKey (KeyCode.Space))
			{
				if (!spacebar_depressed)
				{
					hitcount++;
					spacebar_depressed = true;
				}
			}
			else
				spacebar_depressed = false;

			// Unlike the toilet, timer is not reset here, so it keeps counting toward the new
			// wait_time from its old value.
			if (hitcount > number_of_hits)
			{
				GameObject.Find("TDList").SendMessage("job_done", ID);
				GameObject.Find("player").SendMessage("change_score", task_complete_score);
				GameObject.Find("scorekeeper").SendMessage("chore_done", (int) location.table);
				
				ZoneState = 0;
				wait_time = Random.Range(wait_time_min, wait_time_max + 1);
				
				cycle++;
				// Channels run 1..4, so screens needs at least five entries including the busted
				// one.
				if (cycle > 4)
					cycle = 1;

				StartCoroutine(change_chan(cycle));

				hitcount = 0;
			}
		}
	}
	
	public IEnumerator change_chan(int next_chan)
	{
		//Wait a second before changing the TV.
		yield return new WaitForSeconds(1);
		// Runs one second after the fix; screen 0 is hidden too in case the station was busted.
		screens[curr_screen_num].active = false;
		curr_screen_num = next_chan;
		screens[0].active = false;
		screens[curr_screen_num].active = true;
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.name == "player")
		{
			GameObject.Find("player").SendMessage("locate_player", ID);
			// Passes this TV's transform to the player on entering the zone.
			GameObject.Find("player").SendMessage("rotate_point_set", tv_location);

			inrange = true;
		}
	}
	
	public void OnTriggerExit(Collider col)
	{
		if(col.name != "player") return;
		inrange = false;
		hitcount = 0;
		spacebar_depressed = false;
		GameObject.Find("player").SendMessage("locate_player", 0);
	}
}
