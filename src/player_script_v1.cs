/*
 * Controls the player robot. Each frame it caps height, switches the child Robit between walking
 * and idle animations, and acts once on each new press of Space according to player_loc, which
 * locate_player sets from zone IDs. At a chore spot the first press tweens into that spot's pose
 * over about a second and swaps the held tool; later presses play the chore animation and a
 * rate-limited sound. At a sprinkler machine a press spends metal to pick up a sprinkler, and
 * outside any zone it attacks the FBOT last touched. The static isTweening lets other scripts see
 * that a tween is running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class player_script_v1 : MonoBehaviour
{
	public GUISkin newSkin;

	public location player_loc = location.nozone;
	public int player_carry = 0; //0=none 1=small 2=medium 3=large
	public int score;
	public int metal;
	
	public Transform sprinkler;
	
	/// <summary>
	/// Metal spent at smachine1 to smachine3; with metal 50 only the first two are affordable, and
	/// buying the second leaves 10.
	/// </summary>
	public int sprinkler1_cost = 20;
	public int sprinkler2_cost = 40;
	public int sprinkler3_cost = 80;
	
	public GameObject sprinkler_grid;
	
	public float idle_timer;
	/// <summary>
	/// Seconds without movement or Space before the idle animation is sent; after that it is sent
	/// again on every frame.
	/// </summary>
	public float idle_wait_time = 1f;

	/// <summary>
	/// Index into both tween_locations and tools, from 0 for the stove to 4 for the TV, so both
	/// arrays need at least five entries.
	/// </summary>
	public int tween_to_num;
	public Transform[] tween_locations;
	public bool tween_now;
	public bool rotate_now;
	public Transform rotate_point;
	public Transform rotate_to;
	/// <summary>
	/// Progress from 0 to 1, shared by the tween and rotate blocks and reset to 0 when it reaches
	/// 1.
	/// </summary>
	public float tween_time;
	
	public Transform tween_from;
	
	public GameObject toilet_zone;
	
	public GameObject[] tools;
	public int current_tool = 0;

    public bool can_attack = true;
    public GameObject attack_target;
    public int attackDamage = 50;

    /// <summary>
    /// True while Space is held, so the switch below runs only on the frame the key goes down.
    /// </summary>
    private bool spacebar_depressed;
	private Vector3 viewPos;
	private CharacterController controller;
	/// <summary>
	/// Static, so one value is shared by all instances and can be read without a reference to the
	/// player.
	/// </summary>
	public static bool isTweening = false;

	public virtual void  Start (){
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	private bool chore_sound_playing;
	
	public virtual void Update (){
		
		// Only heights above 1.2 are changed; lower positions are left as they are.
		if(transform.position.y > 1.2f){
			Vector3 pos = this.transform.position;
			pos.y = 1.2f;
			this.transform.position = pos;
		}
		
		idle_timer += Time.deltaTime;
		
		// Walking is detected from the CharacterController's velocity, and only while no position
		// tween runs.
		if(!tween_now){
			if(controller.velocity.magnitude > 0.01f){
				transform.Find("Robit").SendMessage("FadeAnim", "walking");
				idle_timer = 0;
				toilet_zone.SendMessage("plumber", false);
			}
		}
		
		if(idle_timer > idle_wait_time){
			transform.Find("Robit").SendMessage("FadeAnim", "idle");
			toilet_zone.SendMessage("plumber", false);
		}

        if (Input.GetKey(KeyCode.Space))
        {
			idle_timer = 0;
            if (spacebar_depressed == false)
            {
                // While carrying, Space has no effect in this script.
                if (player_carry > 0)//If player,carrying,
                {

                }
                else//if not carrying:
                {
					switch(player_loc)
					{
						case location.nozone:
							{
								tween_from = transform;
                                if (attack_target != null) 
								{ 
									if (can_attack){ 
										rotate_point = attack_target.transform;
										StartCoroutine(attack());
									}
								}
							}break;
						case location.stove:
							{
								tween_to_num = 0;
								
								// The stove checks only the yaw angle, while the other chore spots
								// compare the whole rotation; the first press starts the tween,
								// and presses after alignment do the chore.
								if(transform.eulerAngles.y != tween_locations[tween_to_num].eulerAngles.y){
									// tween_from holds this same transform, not a copy of its
									// pose, so each tween frame blends from the current pose
									// toward the target; at tween_time 0.5 it covers half the
									// remaining distance.
									tween_from = transform;
									isTweening = true;
									tween_now = true;
								}
								else{
									transform.Find("Robit").SendMessage("FadeAnim", "stirring");
									
									// The flag blocks a new sound until play_chore_sound clears it
									// one second later.
									if(chore_sound_playing == false){
										chore_sound_playing = true;
										StartCoroutine(play_chore_sound(3));
									}
								}
							}break;
						case location.table:
							{
								tween_to_num = 1;
								
								if(transform.rotation != tween_locations[tween_to_num].rotation){
									tween_from = transform;
									isTweening = true;
									tween_now = true;
								}
								else{
									transform.Find("Robit").SendMessage("FadeAnim", "dusting");
									
									if(chore_sound_playing == false){
										chore_sound_playing = true;
										StartCoroutine(play_chore_sound(1));
									}
								}
							}break;
						case location.fireplace:
							{
								tween_to_num = 2;
								
								if(transform.rotation != tween_locations[tween_to_num].rotation){
									tween_from = transform;
									isTweening = true;
									tween_now = true;
								}
								else{
									transform.Find("Robit").SendMessage("FadeAnim", "poking");
									
									if(chore_sound_playing == false){
										chore_sound_playing = true;
										StartCoroutine(play_chore_sound(4));
									}
								}
							}break;
						case location.bathroom:
							{
								toilet_zone.SendMessage("plumber", true);
								tween_to_num = 3;
								
								if(transform.rotation != tween_locations[tween_to_num].rotation){
									tween_from = transform;
									isTweening = true;
									tween_now = true;
								}
								else{
									transform.Find("Robit").SendMessage("FadeAnim", "plunging");
									
									if(chore_sound_playing == false){
										chore_sound_playing = true;
										StartCoroutine(play_chore_sound(2));
									}
								}
							}break;
						case location.TV:
							{
								tween_to_num = 4;
								
								if(!rotate_to) rotate_to = this.transform;
								
								// rotate_to is placed at the player and aimed at rotate_point at
								// the player's own height, so the turn changes only yaw.
								rotate_to.position = this.transform.position;
								
								Vector3 look_point = rotate_point.position;
								look_point.y = transform.position.y;
								
								rotate_to.LookAt(look_point);
								
								if(transform.rotation != rotate_to.rotation){
									tween_from = transform;
									isTweening = true;
									rotate_now = true;
								}
								else{
									transform.Find("Robit").SendMessage("FadeAnim", "channel");
									
									if(chore_sound_playing == false){
										chore_sound_playing = true;
										StartCoroutine(play_chore_sound(0));
									}
								}
							}break;
						case location.yard:
							{
							}break;								
						case location.smachine1:
							{										
								// Metal is taken only when it covers the cost and hands are empty;
								// e.g. metal 25 at smachine1 leaves 5 and player_carry 1.
								if(metal >= sprinkler1_cost) 
								{
									if(player_carry == 0)
                                    {
										metal -= sprinkler1_cost;
										
										player_carry = 1;
										GameObject.Find("TDList").SendMessage("changeCurrentLabel", player_carry);
									}
								}
							} break;
							
						case location.smachine2:
							{
								if(metal >= sprinkler2_cost) 
								{
									if(player_carry == 0)
                                    {
										metal -= sprinkler2_cost;
										
										player_carry = 2;										
										GameObject.Find("TDList").SendMessage("changeCurrentLabel", player_carry);
									}
								}
							} break;
							
						case location.smachine3:
							{
								if(metal >= sprinkler3_cost) {
									if(player_carry == 0)
                                    {
										metal -= sprinkler3_cost;
										
										player_carry = 3;
										GameObject.Find("TDList").SendMessage("changeCurrentLabel", player_carry);

									}
								}										
							} break;
					}
				}//End menu decision if/else.
                
            }//End first level if/else.
            
            spacebar_depressed = true;
        }
		else spacebar_depressed = false;
		
		if(tween_now){
			// The armchange animation is sent only on the first tween frame, while tween_time is
			// still 0.
			if(tween_time == 0) transform.Find("Robit").SendMessage("FadeAnim", "armchange");
			
			// Repeats every frame until aligned, but it always ends with only tools[tween_to_num]
			// active.
			if(transform.rotation != tween_locations[tween_to_num].rotation){
				tools[current_tool].active = false;
				current_tool = tween_to_num;
				tools[current_tool].active = true;
			}
			
			if(tween_to_num < tween_locations.Length){
				this.transform.position = Vector3.Lerp(tween_from.position, tween_locations[tween_to_num].position, tween_time);
				this.transform.rotation = Quaternion.Slerp(tween_from.rotation, tween_locations[tween_to_num].rotation, tween_time);
			}
			
			// Lerp and Slerp above already ran with the clamped value, so the frame that reaches 1
			// lands exactly on the target.
			if(tween_time >= 1){
				tween_time = 0;
				tween_now = false;
				isTweening = false;
			}
			
			tween_time += Time.deltaTime;
		}
		
		if(rotate_now){
			if(tween_time == 0) transform.Find("Robit").SendMessage("FadeAnim", "armchange");
			
			// Unlike the tween block, this one advances tween_time before blending.
			tween_time += Time.deltaTime;
			
			// Compares against tween_locations, not rotate_to, so the tool shown is the one for
			// the last chore index set.
			if(transform.rotation != tween_locations[tween_to_num].rotation){
				tools[current_tool].active = false;
				current_tool = tween_to_num;
				tools[current_tool].active = true;
			}
			
			this.transform.rotation = Quaternion.Slerp(tween_from.rotation, rotate_to.rotation, tween_time);
			
			if(tween_time >= 1){
				tween_time = 0;
				rotate_now = false;
				isTweening = false;
			}
		}
		
		// The placement grid is visible only while a sprinkler is carried.
		if(player_carry > 0) sprinkler_grid.active = true;
		else sprinkler_grid.active = false;
	}
	
	/// <summary>
	/// Acts only within 3 units of the target; can_attack stays false through the 0.5-second
	/// wind-up so repeated presses cannot stack. rotate_to is used without a null check here, so it
	/// must be assigned.
	/// </summary>
	public virtual IEnumerator attack(){
		if (Vector3.Distance (attack_target.transform.position, transform.position) < 3) {
			can_attack = false;

			this.rotate_to.position = this.transform.position;
			
			Vector3 look_point = this.rotate_point.position;

			look_point.y = this.transform.position.y;
			
			this.rotate_to.LookAt(look_point);
			this.rotate_now = true;
			
			// The int overload excludes the upper bound, so 0, 1 and 2 each pick one of three
			// animations.
			int randAttack = Random.Range(0, 3);

			if (randAttack == 0) transform.Find("Robit").SendMessage("PlayAnim", "attack1");
            else if (randAttack == 1) transform.Find("Robit").SendMessage("PlayAnim", "attack2");
            else if (randAttack == 2) transform.Find("Robit").SendMessage("PlayAnim", "attack3");

			yield return new WaitForSeconds(0.5f);
			
			// Checked again after the wait, since the target may have been destroyed meanwhile.
			if (attack_target) {
				attack_target.SendMessage ("damage", attackDamage);
				GameObject attSound = GameObject.Find("sfx_Attacks");
				// The hit sound depends on the held tool; tools 1 and 4 share sound 0.
				switch(current_tool){
				case 0: attSound.SendMessage("playSndIndex", 2); break;
				case 1: attSound.SendMessage("playSndIndex", 0); break;
				case 2: attSound.SendMessage("playSndIndex", 1); break;
				case 3: attSound.SendMessage("playSndIndex", 3); break;
				case 4: attSound.SendMessage("playSndIndex", 0); break;
				}
			}
			
			can_attack = true;
		}
	}
	/// <summary>
	/// attack_target is kept after contact ends and is replaced only by the next FBOT hit.
	/// </summary>
	public virtual void OnControllerColliderHit ( ControllerColliderHit hit  ){
		if (hit.gameObject.tag == "FBOT") {
			attack_target = hit.gameObject;			
		}
	}
	public virtual void rotate_point_set(Transform new_point){
		rotate_point = new_point;
	}
	/// <summary>
	/// Plays one chore sound, then holds chore_sound_playing for one second as a cooldown.
	/// </summary>
	public virtual IEnumerator  play_chore_sound ( int num  ){
		GameObject chrsnd = GameObject.Find("sfx_Chores");
		chrsnd.SendMessage("playSndIndex", num);
		
		yield return new WaitForSeconds(1);
		chore_sound_playing = false;
	}
	public virtual void change_score(int score_adjust){
		score += score_adjust;
	}
	public virtual void change_metal(int metal_adjust){
		metal += metal_adjust;
	}
	/// <summary>
	/// IDs 0 to 9 map to zones in order; any other ID leaves player_loc unchanged.
	/// </summary>
	public virtual void locate_player ( int ID  ){
		switch ( ID )
		{
		case 0:
		{
			player_loc = location.nozone;
		}
			break;
		case 1:
		{
			player_loc = location.stove;
		}
			break;
		case 2:
		{
			player_loc = location.table;
		}
			break;
		case 3:
		{
			player_loc = location.fireplace;
		}
			break;
		case 4:
		{
			player_loc = location.bathroom;
		}
			break;
		case 5:
		{
			player_loc = location.TV;
		}
			break;
		case 6:
		{
			player_loc = location.yard;
		}
			break;
		case 7:
		{
			player_loc = location.smachine1;
		}
			break;
		case 8:
		{
			player_loc = location.smachine2;
		}
			break;
		case 9:
		{
			player_loc = location.smachine3;
		}
			break;
			
		}//switch end
		
	}

}
