using UnityEngine;


public class house_trigger : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
	
	}
	
	//if the player moves from inside the house to outside, and vice versa, initiate the fade in fade out
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player") {
			GameObject.Find("Main Camera").SendMessage("inside_outside");
		}
	}
	
	public void OnTriggerExit (Collider col) {
		if(col.name == "player") {
			GameObject.Find("Main Camera").SendMessage("inside_outside");
		}
	}
}
