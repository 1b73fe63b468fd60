using UnityEngine;

/// <summary>
/// Chore_done is sent these values cast to int, so their order must match what the receiver
/// expects.
/// </summary>
public enum location {nozone, TV, bathroom, fireplace, table, stove, yard, smachine1, smachine2, smachine3};
public enum status{off, low, high};
	
/// <summary>
/// Generic station: escalates twice and then stays at state 2 with no score penalty or score for
/// fixing.
/// </summary>
public class zone_activate : MonoBehaviour {
	
	//Task specific activation parameters
	//This is used to identify the station to the player.
	public int ID = 3;
	
	public float escalate_time = 6;
	
	public bool inrange = false;
	
	//This variable defines how many times space must be pressed in order
	//to complete the job.
	public int number_of_hits = 5;
	
	private bool spacebar_depressed = false;
	private int hitcount = 0;
		
	public int ZoneState;
	
	public float wait_time;
	public float timer = 0.0f;
	
	public void Start ()
	{
		ZoneState = 0;
		// Integer overload of Random.Range, so the delay is 5 to 9 whole seconds.
		wait_time = Random.Range(5, 10);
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
				ZoneState = 2;
				wait_time = escalate_time;
				timer = 0;
				
				//start escalation animation
				GameObject.Find("TDList").SendMessage("job_escalate", ID);
				// There is no case 2, so once busted the station waits here until fixed.
				break;
			}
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

			if (hitcount > number_of_hits)
			{
				ZoneState = 0;
				wait_time = Random.Range(5, 10);
				timer = 0;
				hitcount = 0;

				//Set the job
				GameObject.Find("TDList").SendMessage("job_done", ID);
			}
		}
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.name == "player")
		{
			GameObject.Find("player").SendMessage("locate_player", ID);
			inrange = true;
		}
	}
	
	public void OnTriggerExit(Collider col)
	{
		if(col.name != "player") return;
		inrange = false;
		hitcount = 0;
		spacebar_depressed = false;
	}
}
