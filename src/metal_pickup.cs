/*
 * Gives metal_amnt metal to the player on contact and then destroys itself. An uncollected pickup
 * removes itself after kill_timer seconds.
 */
using UnityEngine;

public class metal_pickup : MonoBehaviour {

	public int metal_amnt = 10;
	public float kill_timer = 30;
	
	private float timer = 0;
	
	
	public void OnTriggerEnter (Collider col) {
		if(col.name == "player") {
			GameObject.Find("player").SendMessage("change_metal",metal_amnt);
			Destroy(gameObject);
		}
		 
	}
	
	// Update is called once per frame
	public void Update () {
		timer += Time.deltaTime;
		if(timer >= kill_timer)
			Destroy(gameObject);
	}
}
