/*
 * Slides two door panels apart and together along local z as door_position moves from 0 to 1, with
 * the panels mirrored across zero. In state 0 the door follows the open flag; in state 1 it creeps
 * open by itself and then reports finished to its trigger.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class door_0 : MonoBehaviour {
	public bool open;
	public float together = 0.75f;
	public float apart = 2.4f;
	public float door_speed = 2;
	public GameObject trigger;
	public int door_state = 0;
	public Transform dA;
	public Transform dB;
	public float door_position;
	public virtual void  door_change ( bool go_to  ){
		open = go_to;
	}
	
	public virtual void  Update (){
		// With door_speed 2, a full swing takes 0.5 s in state 0, and state 1 needs about 10 s
		// from closed. A step can carry door_position slightly past 0 or 1, but Lerp clamps it, so
		// the panels never move beyond their limits. Any state other than 0 to 2 leaves
		// door_position frozen.
		switch (door_state) {
			case 0:
				if(open) {
					if(door_position < 1) {
						door_position += Time.deltaTime * door_speed;
					}
				}else {
					if(door_position > 0) {
						door_position -= Time.deltaTime * door_speed;
					}
				}
				break;
			case 1:
				if(door_position <= 1) {
					door_position += Time.deltaTime * 0.1f;
				}else {
					door_state = 2;
				}
				break;
			// Runs for one frame only: it tells the trigger once, snaps door_position to 1 and
			// moves to state 3, where the door stays open.
			case 2:
				door_state = 3;
				trigger.SendMessage("finished");
				door_position = 1;
				break;
		}
		// With together 0.75 and apart 2.4, a position of 0.5 puts panel A at z 1.575 and panel B
		// at z -1.575.
		float distance = Mathf.Lerp(together,apart,door_position);
		dA.transform.localPosition = new Vector3(dA.transform.localPosition.x,dA.transform.localPosition.y,distance);
		float distance2 = Mathf.Lerp(together,apart,door_position) * -1;
		dB.transform.localPosition = new Vector3(dB.transform.localPosition.x,dB.transform.localPosition.y,distance2);
	}
	
	public virtual void  door_state_set ( int newstate  ){
		door_state = newstate;
	}
	
	public virtual void  reset ( int random_int  ){
		door_state = 0;
		trigger.SendMessage("door_reset");
	}
	
	public virtual void  Main (){}
}
