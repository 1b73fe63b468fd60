/*
 * Works like the seven-row panel but sizes the array to menu_items and draws only jobs whose count
 * is above zero. Job k is drawn in slot k-1. The index 0 entry has no case, so it is never drawn,
 * and case 6 is reached only if menu_items is larger than 6.
 */
using UnityEngine;
using System;

[System.Serializable]
public class to_do_2 : MonoBehaviour {
	
	public GUISkin newSkin;
	
	public Texture oven;
	
	public int[] todo;
	
	public int menu_items = 6;
	
	public void Start () {
		
		// The array takes its size from menu_items when Start runs. Valid job IDs are 0 to
		// menu_items-1.
		todo = new int[menu_items];
		
		for(int k = 0; k < todo.Length; k++){
			todo[k] =0;
		}
		
		
	}

	public void Update () {
		
		
	}
	
	public void OnGUI () {
	// {"kitchen", "Dining", "Fireplace", "Toilet", "Bedroom", "Sweeping", "Sprinkler"}
	   	GUI.skin = newSkin;
	   		
	   		for(int k = 0; k  < menu_items; k++){
	   			
	   			if(todo[k] >0 ){
		   			switch(k){
		   				
		   				case 1 :
		   				
		   					// The slots are fixed, so hidden rows leave gaps. With menu_items 6
		   					// and a 600-pixel screen, kitchen (k=1) is at y 0 and bedroom (k=5) at
		   					// y 400, each 100 tall.
		   					GUI.Box(new Rect(Screen.width - 100,(k-1) * Screen.height / menu_items, 100, Screen.height/menu_items), "kitchen\n" +todo[k]);
		   					
		   				 break;
		   				
		   				case 2 :
		   				
		   					GUI.Box(new Rect(Screen.width - 100, (k-1) * Screen.height / menu_items, 100, Screen.height/menu_items), "Dusting\n" + todo[k]);
		   				 break;
		   				 
		   				case 3 :
		   				
		   					GUI.Box(new Rect(Screen.width - 100,(k-1) * Screen.height / menu_items, 100, Screen.height/menu_items), "Fireplace\n" + todo[k]);
		   				 break;
		   				 
		   				case 4 :
		   				
		   					GUI.Box(new Rect(Screen.width - 100,(k-1) * Screen.height / menu_items, 100, Screen.height/menu_items), "Toilet\n" + todo[k]);
		   				 break;
		   				 
		   				case 5 :
		   				
		   					GUI.Box(new Rect(Screen.width - 100, (k-1) * Screen.height / menu_items, 100, Screen.height/menu_items), "Bedroom\n" + todo[k]);
		   				 break;
		   				 
		   				case 6 :
		   				continue;
		   			}
		   		}
	   		}
	   	
	}
	
	public void job_done(int jobID){
		
		print("job " +jobID+" done");
		todo[jobID] = 0;
	}
	
	public void job_escalate(int jobID){
		
		todo[jobID]++;
		
	}
	
	public void Main () {
	
	}
}
