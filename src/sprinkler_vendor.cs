/*
 * Shows the arrow for the zone last given to enter_zone. Zones 1, 2 and 3 light arrow1, arrow2 and
 * arrow3 alone, and zone 0 hides them all. Any other number leaves the arrows as they were, and
 * Update reapplies the choice every frame.
 */
using UnityEngine;

[System.Serializable]
public class sprinkler_vendor : MonoBehaviour {

	public int active_zone;
	
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	
	public void Update () {
		
		
		switch(active_zone){
			
			case 0: 
				arrow1.active = false;
				arrow2.active = false;
				arrow3.active = false;
				break;
				
			case 1: 
				arrow1.active = true;
				arrow2.active = false;
				arrow3.active = false;
				break;
			
			case 2: 
				arrow1.active = false;
				arrow2.active = true;
				arrow3.active = false;
				break;
				
			case 3: 
				arrow1.active = false;
				arrow2.active = false;
				arrow3.active = true;
				break;
			
			
		}
	
	}
	
	public void enter_zone(int zonenum){
		
		active_zone = zonenum;
		
	}
	
	public void Main () {
	
	}
}
