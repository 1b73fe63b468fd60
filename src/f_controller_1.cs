/*
 * Spawns bots at this object's position and rotation, one each time the timer reaches between_bots
 * seconds, for as long as power_switch is on. The queued counts are used up in order: every type-0
 * bot first, then type-1, then type-2. Each spawned bot is given its group's speed through
 * SetMySpeed. SpawnWave only turns the switch on, so the counts and speeds must be set first. The
 * count setters take floats and truncate them toward zero, so 2.9 becomes 2.
 */
using UnityEngine;

public class f_controller_1 : MonoBehaviour {
	public bool power_switch;
	public Transform bot;
	public Transform botStetson;
	public Transform botGranny;
	public int numBots0;
	public int numBots1;
	public int numBots2;
	public float botSpeed0;
	public float botSpeed1;
	public float botSpeed2;
	public float between_bots = 1;
	public int wait_time = 15;

	public float timer = 0;

	public void Update() {
		
		if(power_switch)
		{
			timer += Time.deltaTime;
			
			// The timer goes back to 0 after every tick, so with between_bots 1 the bots come out
			// about one second apart. Any part of a frame beyond the interval is dropped.
			if(timer >= between_bots)
			{
				if(numBots0>0)
				{
					numBots0 -= 1;
					Transform spawned = (Transform) Instantiate(bot, transform.position, transform.rotation);
					spawned.SendMessage("SetMySpeed", botSpeed0);
				}
				else if(numBots1>0)
				{
					numBots1 -= 1;
					Transform spawned = (Transform) Instantiate(botStetson, transform.position, transform.rotation);
					spawned.SendMessage("SetMySpeed", botSpeed1);
				}
				else if(numBots2>0)
				{
					numBots2 -= 1;
					Transform spawned = (Transform) Instantiate(botGranny, transform.position, transform.rotation);
					spawned.SendMessage("SetMySpeed", botSpeed2);
				}else
				{
					// Power goes off one full interval after the last spawn, on the first tick
					// that finds all three counts at zero.
					power_switch = false;
				}
				
				timer = 0;
				
			}
			
		}
		
	}
	
	public void SpawnWave() {
		power_switch = true;
			
	}
	
	public void SetNumBots0(float wBots) {
		
		numBots0 = (int) wBots;
		
	}
	
	public void SetNumBots1(float wBots) {
		
		numBots1 = (int) wBots;
		
	}
	
	public void SetNumBots2(float wBots) {
		
		numBots2 = (int) wBots;
		
	}
	
	
	public void SetbotSpeed0(float wSpeed) {
		
		botSpeed0 = wSpeed;
		
	}
	
	public void SetbotSpeed1(float wSpeed) {
		
		botSpeed1 = wSpeed;
		
	}
	
	public void SetbotSpeed2(float wSpeed) {
		
		botSpeed2 = wSpeed;
		
	}
	
	public void SetBetweenBots(float wTime) {
		
		between_bots = wTime;
		
	}
	
	
	
}
