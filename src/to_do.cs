/*
 * Draws a seven-row panel on the right edge of the screen, one row per job with its count.
 * job_escalate adds one to a row, and job_done zeroes it. A jobID outside 0 to 6 throws
 * IndexOutOfRangeException in either method.
 */
using UnityEngine;

[System.Serializable]
public class to_do : MonoBehaviour {
	
	public GUISkin newSkin;
	
	public Texture oven;
	
	public int[] todo;
	
	public void Start () {
	todo = new int[7];
		for(int each = 0; each < todo.Length; each++){
			todo[each] =0;
		}
	}

	public void Update () {
		
		
	}
	
	public void OnGUI () {
	   		GUI.skin = newSkin;
	   		
	   		// Each row is Screen.height/7 tall, using integer division. At 700 pixels the rows are
	   		// 100 tall, with row k at y = k*100.
	   		for(int k = 0; k < 7; k++){
	   			
	   			switch(k){
	   				
	   				case 0 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "kitchen\n" +todo[k]);
	   					
	   				 break;
	   				
	   				case 1 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Dining Room\n" + todo[k]);
	   				 break;
	   				 
	   				case 2 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Fireplace\n" + todo[k]);
	   				 break;
	   				 
	   				case 3 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Toilet\n" + todo[k]);
	   				 break;
	   				 
	   				case 4 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Bedroom\n" + todo[k]);
	   				 break;
	   				 
	   				case 5 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Sweeping\n" + todo[k]);
	   				 break;
	   				 
	   				case 6 :
	   				
	   					GUI.Box(new Rect(Screen.width - 100,k * Screen.height / 7, 100, Screen.height/7), "Sprinkler\n" + todo[k]);
	   				 break;
	   			}
	   		}
	   	
	}
	
	public void job_done(int jobID){
		
		print("job " +jobID+" done");
		// Completion clears the count outright instead of lowering it, so any number of
		// escalations is undone at once.
		todo[jobID] = 0;
	}
	
	public void job_escalate(int jobID){
		
		todo[jobID]++;
		
	}
	
	public void Main () {
	
	}
}
