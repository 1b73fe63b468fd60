/*
 * Models a zone whose health FBOT-tagged objects inside it wear down in timed bursts. Update runs
 * the burst timer, drives damage and death particles, and as health falls past each threshold
 * sends that numbered alert once to messageSys and starts TDList flickering; below 5 health it
 * asks Main Camera to EndThings once. OnTriggerStay applies the damage and a hit sound at most
 * once a second.
 */
using UnityEngine;

[System.Serializable]
public class rossum_attack_zone : MonoBehaviour
{
	public int health = 2000;
	public int damage;

	public float d_rate;
	public float timer;
	
	public bool damagenow;
	
	public GameObject damage_emmiter;
	private bool damage_flag = false;
	
	public GameObject death_emitter;
	
	private GameObject notify;
	
	private float noise_timer = 0;
	private bool noise_flag = false;
	
	public static bool isdying = false;
	private bool hasSaid12 = false;
	private bool hasSaid15 = false;
	private bool hasSaid16 = false;
	private bool hasSaid17 = false;
	private bool hasSaid18 = false;
	private bool hasSaid13 = false;

	public virtual void Start () {
		timer = 0;
		noise_timer = 0;
		
		notify = GameObject.Find("messageSys");
	}
	
	public virtual void Update () {
		
        timer += Time.deltaTime;
        
        noise_timer += Time.deltaTime;
        if(noise_timer > 1){ 
        	noise_flag = true;
        	noise_timer = 0;
        }
        
        // Damage is open in the last fifth of each d_rate cycle: with d_rate 5, from 4 to 5
        // seconds. Each FBOT collider subtracts damage on every OnTriggerStay call in that window.
        if(timer > (d_rate - d_rate/5)) damagenow = true;
        
        if(timer >= d_rate){
        	damagenow = false;
            timer = 0;
        }
        
        if(health < 980){
        	damage_emmiter.particleEmitter.emit = true;
			
			// damage_flag keeps message 12 and its flicker to a single time.
			if(!damage_flag){
				notify.SendMessage("play_message", 12);
				damage_flag = true;
				GameObject.Find("TDList").SendMessage("startflickr");
			}
		}
        
        if(health < 500){
        	death_emitter.particleEmitter.emit = true;
        }
		
		if(health < 400 && hasSaid15 == false){
			hasSaid15 = true;
			notify.SendMessage("play_message", 15);
			GameObject.Find("TDList").SendMessage("startflickr");
		}
		
		if(health < 300 && hasSaid16 == false){
			hasSaid16 = true;
			notify.SendMessage("play_message", 16);
			GameObject.Find("TDList").SendMessage("startflickr");
		}
		
		if(health < 200 && hasSaid17 == false){
			hasSaid17 = true;
			notify.SendMessage("play_message", 17);
			GameObject.Find("TDList").SendMessage("startflickr");
		}
		
		if(health < 100 && hasSaid18 == false){
			hasSaid18 = true;
			notify.SendMessage("play_message", 18);
			GameObject.Find("TDList").SendMessage("startflickr");
		}
		
		if(health < 20 && hasSaid13 == false){
			hasSaid13 = true;
			notify.SendMessage("play_message", 13);
			GameObject.Find("TDList").SendMessage("startflickr");
		}
		
		// Integer division sets particle counts: health 950 gives 9 damage particles and 23 death
		// particles.
		if(health > 0){
			damage_emmiter.particleEmitter.maxEmission = health/100;
			damage_emmiter.particleEmitter.minEmission = health/100;
			
			death_emitter.particleEmitter.maxEmission = health/40;
			death_emitter.particleEmitter.minEmission = health/40;
		}
		
		// isdying is static and shared by all zones, so only the first to die sends EndThings;
		// health is then pinned at 0.
		if(health < 5){ 
			if(isdying == false){
				isdying = true;
				GameObject.Find("Main Camera").SendMessage("EndThings");
			}
			if(isdying){
				health = 0;
			}
		}  
	}
	
	public virtual void OnTriggerStay ( Collider col  ){
		if(damagenow){
			if(col.gameObject.tag == "FBOT") health -= damage;
		}
		// noise_flag is set once a second and cleared by the first FBOT, so at most one sound
		// plays per second.
		if(noise_flag){
			if(col.gameObject.tag == "FBOT") {
				GameObject.Find("sfx_Attacks").SendMessage("playSndIndex", 0);
				noise_flag = false;
			}
		}
	}
}
