/*
 * Moves a rigidbody bot through the target_array waypoints and then sends it through a door
 * approach and a pry sequence. Update keeps the bot upright, picks the walking or idle animation
 * from its velocity, moves on to the next waypoint once within reach, and steers at a fixed height
 * of 1.1. Once at_door is set, speed is zeroed and tween_to_door eases the bot toward door_target
 * over five seconds. pry_door then plays the pry animation and clears pry_now five seconds later.
 * Lethal damage drops metal, notifies the sound controller, destroys the bot and awards points.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Rigidbody))]
public class frenemy_AI_1 : MonoBehaviour {
	
	public Transform metal_drop;
	public int health = 100;
	public GameObject damage_particles;
	public GameObject death_particles;
	
	public bool moving = false;
	public Transform[] target_array;
	public int current_target = 0;
	public int point_value = 10;
    public float reach = 1.5f;
	
	public float speed = 1;
	
	public int current_zone; //which zone triggered my movement
	
	private Vector3 viewPos;
	public GUISkin newSkin; 
	
	public GameObject sound_controller;
	
	public bool at_door;
	public Transform door_target;
	public float tween_time;
	public Transform tween_from;
	
	public bool pry_now;
	
	public void Start () {
		
		sound_controller = GameObject.Find("Sound Zones");
	
		
	}

	// Update is called once per frame
	public void Update () {
		
		// Clearing the x and then the z component leaves only y and w, which is a rotation about
		// the vertical axis.
		Quaternion rot=transform.rotation;
		rot.x = 0;
		transform.rotation=rot;
		
		Quaternion rot2=transform.rotation;
		rot2.z = 0;
		transform.rotation=rot2;
		
		if (rigidbody.velocity.magnitude > .5f) {
			transform.Find("Robit").SendMessage("FadeAnim","walking");
		}
		else if (!at_door) {
			transform.Find("Robit").SendMessage("FadeAnim","idle");
		} 
		
		if(moving && !at_door) {
		 	// With three waypoints, indices 0 and 1 each move on to the next one. Reaching index 2
		 	// stops the bot and zeroes its velocity.
		 	if(Vector3.Distance(target_array[current_target].position,transform.position) <= reach) {
				if(current_target < (target_array.Length - 1))
					current_target = current_target + 1;
				else {
					moving = false;
					rigidbody.velocity = Vector3.zero;
				}
			}
		}
		
		if(moving && !at_door) {
			transform.LookAt(target_array[current_target]);
			rigidbody.velocity = Vector3.Normalize(transform.forward) * speed;
			Vector3 pos=transform.position;
			pos.y = 1.1f;
			transform.position=pos;
			

			
		}
		else if(at_door)
		{
			speed = 0;
			tween_from = transform;
			// A tween coroutine starts only while none runs: tween_time is 0 until the first step.
			if(tween_time == 0 && !pry_now) StartCoroutine(tween_to_door());
			if(pry_now)
			{
				rigidbody.velocity = Vector3.zero;
			}

		}
				
	}
	
	public IEnumerator tween_to_door ()
	{
		// tween_time rises by 0.2 per second, so the Lerp takes about five seconds to reach 1. The
		// loop ends early if pry_now becomes true.
		while(tween_time < 1 && pry_now == false)
		{
			
			//move guy
			tween_time += Time.deltaTime*.2f;
			transform.position = Vector3.Lerp(tween_from.position, door_target.position, tween_time);
			transform.rotation = Quaternion.Slerp(tween_from.rotation, door_target.rotation, tween_time);
			yield return null;
		}
		
		// Putting tween_time back to 0 lets Update start a new tween once pry_door clears pry_now,
		// as long as at_door is still set.
		if(tween_time >= 1)
		{
			pry_now= true;
			tween_time = 0;
			StartCoroutine(pry_door());
		}
	}
	
	public IEnumerator pry_door ()
	{
		transform.Find("Robit").SendMessage("StopAnim");
		
		transform.Find("Robit").SendMessage("PlayAnim","pryopen2");
		yield return new WaitForSeconds(5);
		pry_now = false;

	}
	
	public void damage(int dam) {
		// The guard ignores hits that arrive after health has already reached zero.
		if(health <= 0) return;
		health -= dam;
		
		if(health <= 0) {
		Instantiate(metal_drop, transform.position, transform.rotation);
		sound_controller.SendMessage("bot_destroyed", current_zone);
		Destroy(gameObject); 
		GameObject.Find("player").SendMessage("change_score", point_value);
		}
		else {
			damage_particles.particleEmitter.emit = true;
			// Integer division sets the emission rate, so health 55 gives 5 particles.
			damage_particles.particleEmitter.minEmission = health / 10;
			damage_particles.particleEmitter.maxEmission = health / 10;
		}
	}
	
	public void enter_zone (int zID) {
	
		current_zone = zID;
		sound_controller.SendMessage("enter_zone", zID);
		
	}
	
	public void OnGUI () {
		GUI.skin = newSkin;
		viewPos = Camera.main.WorldToViewportPoint(transform.position);
    	// Viewport y is flipped because GUI coordinates grow downward from the top of the screen.
    	GUI.Label (new Rect(viewPos.x * Screen.width, (1-viewPos.y) * Screen.height, 200, 20), "H:" + health); 
	}
	
}
