/*
 * Decides when the door may open for the player and hands the door to a tagged bot that comes
 * close. While trigger_door_state is 0, each frame finds the nearest FBOT-tagged object. A living
 * bot within 1 unit starts the door's slow opening and gets go_to_door; a nearer bot only blocks
 * the player. The door stays locked until a start delay runs out.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class door_trigger_0 : MonoBehaviour {
	public bool player_approach;
	public bool blocked;
	public Transform door;
	public float fbotdist = 2;
	public GameObject nearbot;
	public float door_wait_time;
	public bool door_locked = true;
	public float door_timer;
	public int trigger_door_state = 0;
	public virtual void  Start (){
		// A missing key reads as 0 here, so the short 1 s delay applies unless tutEnabled holds a
		// nonzero value, which gives 234 s.
		if(PlayerPrefs.GetInt("tutEnabled") == 0) {
			door_wait_time = 1.0f;
		}else {
			door_wait_time = 234;
		}
	}
	public virtual void  Update (){
		if(trigger_door_state == 0) {
			GameObject[] fbotclose = GameObject.FindGameObjectsWithTag("FBOT");
			// With no tagged objects the distance stays 100000, so the branch below unblocks the
			// door and nearbot keeps its previous value.
			float fbotclosedist = 100000;
			foreach (GameObject bot  in  fbotclose) {
				Vector3 dist = bot.transform.position - transform.position;
				float searchdist = dist.magnitude;
				if(searchdist < fbotclosedist) {
					nearbot = bot;
					fbotclosedist = searchdist;
				}
			}
			// Requires nearbot to carry frenemy_AI_2. Moving to state 1 stops the search until
			// finished or door_reset.
			if(fbotclosedist <= 1) {
				frenemy_AI_2 fbot = nearbot.GetComponent<frenemy_AI_2>();
				if(fbot.amIDead == false) {
					trigger_door_state = 1;
					door.SendMessage("door_state_set",trigger_door_state);
					nearbot.SendMessage("go_to_door",true);
				}
			}else if(fbotclosedist < fbotdist) {
				blocked = true;
				trigger_door_state = 0;
				door.SendMessage("door_state_set",trigger_door_state);
			}else {
				blocked = false;
			}
		}
		// Until the timer runs out, blocked is forced back to true each frame, whatever the search
		// decided.
		if(door_timer < door_wait_time) {
			door_timer += Time.deltaTime;
		}else {
			door_locked = false;
		}
		if(door_locked) {
			blocked = true;
		}
	}
	
	/// <summary>
	/// The door calls this once its slow opening is done; the bot is released and state 2 keeps the
	/// search stopped.
	/// </summary>
	public virtual void  finished (){
		nearbot.SendMessage("go_to_door",false);
		trigger_door_state = 2;
	}
	
	public virtual void  door_reset (){
		blocked = false;
		trigger_door_state = 0;
		door.SendMessage("door_state_set",trigger_door_state);
	}
	
	public virtual void  OnTriggerExit ( Collider col  ){
		if(col.name == "player") {
			player_approach = false;
			door.SendMessage("door_change",false);
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider col  ){
		// Any collider other than an unblocked player that enters closes the door.
		if(col.name == "player" && !blocked) {
			player_approach = true;
			door.SendMessage("door_change",true);
		}else {
			door.SendMessage("door_change",false);
		}
	}
	
	public virtual void  Main (){}
}
