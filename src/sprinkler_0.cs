/*
 * Damages objects tagged FBOT in the trigger only during the last fifth of each d_rate cycle. With
 * d_rate 5, damage is dealt from about 4 to 5 seconds, and it is sent on every trigger-stay call
 * in that window.
 */
using UnityEngine;

[System.Serializable]
public class sprinkler_0 : MonoBehaviour {

	public int damage;
	
	public float d_rate;
	
	public float timer;
	
	public bool damagenow;

	public void Start () {
	
		timer = 0;
	}

	public void Update () {
		
		timer += Time.deltaTime;
		
		if(timer > d_rate - d_rate/5){
			damagenow = true;
		}
		
		if(timer>=d_rate){
			damagenow = false;
			timer = 0;
		}
	}

	public void OnTriggerStay (Collider col) {
		if(damagenow){
			if(col.gameObject.tag =="FBOT"){
				col.SendMessage("damage", damage);
				
				
				
			}
		}
	}
	
	public void Main () {
	
	}
}
