/*
 * Moves a rigidbody bot through the target_array waypoints, then runs a door sequence driven by
 * tween_state. Start picks the door trigger for whichdoor values 1 to 4 and leaves it unset
 * otherwise. Away from the door, Update chooses the animation, moves on through the waypoints,
 * steers, and holds the bot upright at height 1.1. Calling go_to_door(true) makes the body
 * kinematic and steps tween_state from 0 (set up and start the tween) to 1 (tweening), 2 (pry) and
 * 3 (idle). damage lowers the float health. On the first lethal hit it decrements
 * newMusicManager's counter for the current zone and runs bot_death.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Rigidbody))]
public class frenemy_AI_2 : MonoBehaviour {
	
	public Transform metal_drop;
	public float maxhealth = 100;
	public float health = 100;
	public GameObject damage_particles;
	public GameObject death_particles;
	

	public Transform[] target_array;
	public int current_target = 0;
	public int point_value = 10;
    public float reach = 1.5f;
	
	public float speed = 1;
	
	public int current_zone; //which zone triggered my movement
	
	private Vector3 viewPos;
	public GUISkin newSkin; 
	
	public GameObject sound_controller;
	
	public bool moving = false;
	public bool amIDead = false;
	
	public bool at_door;
	public int tween_state;
	public Transform door_target;
	public int whichdoor;
	public GameObject door_trigger;
	public float tween_time;
	public Vector3 tween_from_position;
	public Quaternion tween_from_rotation;
	
	public bool pry_now;
	
	public void Start () {
		sound_controller = GameObject.Find("NEWMUSICSYSTEM");
		switch(whichdoor)
		{
		case 1:
			door_trigger = GameObject.Find("triggerZoneUp");
			break;
		case 2:
			door_trigger = GameObject.Find("triggerZoneLeft");
			break;
		case 3:
			door_trigger = GameObject.Find("triggerZoneRight");
			break;
		case 4:
			door_trigger = GameObject.Find("triggerZoneDown");
			break;
		default:
			break;
			
		}

	}
	
	public void SetMySpeed (float mySpeed) {
		speed = mySpeed;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(!at_door)
		{
			rigidbody.isKinematic = false;
			// This distance is measured to the final waypoint, not the current one. Within 2 units
			// the attack animation takes priority.
			float lastposdistance = (target_array[(target_array.Length - 1)].transform.position - transform.position).magnitude;
			
			if(lastposdistance <= 2)
			{
				transform.Find("Robit").SendMessage("FadeAnim","attack1");
			}else
			{
				// Walking needs a velocity above speed while moving, and idle needs a velocity
				// below speed. At exactly speed the animation is left unchanged.
				if(rigidbody.velocity.magnitude > speed && moving) {
					transform.Find("Robit").SendMessage("FadeAnim","walking");
				}
				else if(rigidbody.velocity.magnitude < speed) {
					transform.Find("Robit").SendMessage("FadeAnim","idle");
				}
			}
			                                     
		 	if(Vector3.Distance(target_array[current_target].position,transform.position) <= reach) {
				if(current_target < (target_array.Length - 1))
					current_target = current_target + 1;
				else {
					moving = false;
					rigidbody.velocity = Vector3.zero;
				}
			}
		
		
			if(moving) {
				transform.LookAt(target_array[current_target]);
				rigidbody.velocity = Vector3.Normalize(transform.forward) * speed;
			}
			
			Quaternion rot=transform.rotation;
			rot.x = 0;
			transform.rotation=rot;
			
			Quaternion rot2=transform.rotation;
			rot2.z = 0;
			transform.rotation=rot2;
			
			Vector3 pos=transform.position;
			pos.y = 1.1f;
			transform.position=pos;
			

			
		}
		else
		{
			rigidbody.isKinematic = true;
			
			Quaternion rot=transform.rotation;
			rot.x = 0;
			transform.rotation=rot;
			
			Quaternion rot2=transform.rotation;
			rot2.z = 0;
			transform.rotation=rot2;
			
			switch(tween_state)
			{
			case 0:
				transform.Find("Robit").SendMessage("StopAnim");
				//set up tween vars
				tween_time = 0;
				// The start pose is copied into values here, so the Lerp below always measures
				// from a fixed origin.
				tween_from_position = transform.position;
				tween_from_rotation = transform.rotation;
				
				tween_state = 1;
				// One coroutine tweens for five seconds while tween_state is 1.
				StartCoroutine(tween_to_door());
				break;
			case 1:
				break;
			// State 2 plays the pry animation. pry_door moves the state to 3 one frame later,
			// where the bot stays.
			case 2:
				StartCoroutine(pry_door());
				break;
			case 3:
				break;
			default:
				break;

				
			}
		}
				
	}
	
	public IEnumerator tween_to_door ()
	{
		
		while(tween_time < 1)
		{
			
			//move guy
			tween_time += Time.deltaTime*.2f;
			// tween_time rises by 0.2 per second, so the bot reaches door_target after about five
			// seconds.
			transform.position = Vector3.Lerp(tween_from_position, door_target.position, tween_time);
			transform.rotation = Quaternion.Slerp(tween_from_rotation, door_target.rotation, tween_time);
			yield return null;
		}
		
		tween_state = 2;
		
	}
	
	public IEnumerator pry_door ()
	{
		transform.Find("Robit").SendMessage("PlayAnim","pryopen2");
		yield return null;
		tween_state = 3;


	}
	
	public void go_to_door(bool ad)
	{
		at_door = ad;
	}
	
	public void damage(int dam) {
		if(health <= 0) {
			
		}
		else
		{
			health -= dam;
			
			// amIDead makes sure the zone counter is decremented and bot_death runs only once.
			if(health <=0 && !amIDead) {
				amIDead = true;
				switch(current_zone)
				{
				case 1:
					newMusicManager.numBotsZone1--;
					break;
				case 2:
					newMusicManager.numBotsZone2--;
					break;
				case 3:
					newMusicManager.numBotsZone3--;
					break;
				}
				StartCoroutine(bot_death());
				
			}
			else {
				damage_particles.particleEmitter.emit = true;
				// Emission grows with the health lost: 75 of 100 health gives (1 - 0.75) * 20 = 5.
				damage_particles.particleEmitter.minEmission = (1-(health/(maxhealth)))*20;
				damage_particles.particleEmitter.maxEmission = (1-(health/(maxhealth)))*20;
			}
		}
		
	}
	
	public IEnumerator bot_death() {
		moving = false;
		GameObject.Find("scorekeeper").SendMessage("dead_bot");
		GameObject.Find("sfx_Attacks").SendMessage("playSndIndex",4);
		if(at_door)
		{
			// A bot that dies at the door resets that door's trigger.
			door_trigger.SendMessage("door_reset");
		}
		transform.Find("Robit").SendMessage("PlayAnim","die");
		
		death_particles.particleEmitter.emit = true;
		//wait for the death animation to play
		yield return new WaitForSeconds(.6f);
		
		// The score and the metal drop come after the 0.6-second wait, just before the object is
		// destroyed.
		GameObject.Find("player").SendMessage("change_score", point_value);

		Instantiate(metal_drop, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	public void enter_zone (int zID) {
		current_zone = zID;
	}
	
}
