using UnityEngine;

/// <summary>
/// Zone with no task: it only reports the player's location by ID and tracks range.
/// </summary>
public class yard_activate : MonoBehaviour {
	
	//Task specific activation parameters
	//This is used to identify the station to the player.
	public int ID = 0;
	public bool inrange = false;
	
	public void Update()
	{
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.name == "player")
		{
			GameObject.Find("player").SendMessage("locate_player", ID);
			inrange = true;
		}
	}
	
	public void OnTriggerExit(Collider col)
	{
		if(col.name != "player") return;
		// Unlike the other zones, leaving does not send locate_player 0.
		inrange = false;
	}
	
}
