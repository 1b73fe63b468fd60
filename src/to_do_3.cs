using UnityEngine;

[System.Serializable]
public class to_do_3 : MonoBehaviour {
	
	//Globals
	
	public GUISkin newSkin;
	
	public int[] todo;
	
	public int menu_items = 6;
	
	public bool[] message_flags;
	
	public int num_of_messages = 17;
	
	public GameObject message_sys;
	
	public Texture2D[] boss_normal;
	
	public bool boss_talk =true;
	
	private int char_flip;
	
	private float timer;
	
	public Texture2D[] kitchen_images;
	public Texture2D[] Diningroom_images;
	public Texture2D[] fireplace_images;
	public Texture2D[] toilet_images;
	public Texture2D[] bedroom_images;
	
	public int rossum_num;
	public bool r_flickr = true;
	
	private float rossum_time;
	
	public bool paused = false;
	public Texture2D pause_image;
	
	public Texture2D[] rossum_blue;
	public Texture2D[] rossum_yellow;
	public Texture2D[] rossum_red;

	
	public Texture2D[] sprinkler_labels;
	
	public int currentSprinklerLabel;
	
	public Texture2D widetalkbox;
	public Texture2D talltalkbox;
	
	public Texture2D score_box;
	
	public player_script_v1 player_comp;
	
	public float sprinkler_message_wait_time;
	
	private float sprinkler_message_timer;
	
	public void Start () {
		 
		player_comp=GameObject.Find("player").GetComponent(typeof(player_script_v1)) as player_script_v1;
		
		todo = new int[menu_items];
		
		for(int k = 0; k < todo.Length; k++){
			todo[k] =0;
		}
		
		message_flags = new bool[num_of_messages];
		
		for(int f = 0; f < message_flags.Length; f++){
			// Every flag starts true, meaning its message has yet to play. When "tutEnabled" reads
			// 0, messages 1 to 6 are marked as already played.
			message_flags[f] = true;
		}
		
		if(PlayerPrefs.GetInt("tutEnabled") == 0){
			message_flags[1] = false;
			message_flags[2] = false;
			message_flags[3] = false;
			message_flags[4] = false;
			message_flags[5] = false;
			message_flags[6] = false;
		}
		
		r_flickr = true;
	}

	public void Update () {
		
		if(r_flickr){
			rossum_time += Time.deltaTime;
			
			if(rossum_time > .1f){
				rossum_time = 0;
				
				// The int overload of Random.Range leaves out its maximum, so each step is -1, 0
				// or +1. Example: 5+1 clamps back to 5. The index stays between 1 and 5, so
				// rossum_blue needs at least six entries.
				rossum_num += Random.Range(-1,2);
				
				if(rossum_num>5){rossum_num = 5;}
				if(rossum_num<1){rossum_num = 1;}
			}
			
		}else{rossum_num = 1;}
		
		if(Input.GetKeyDown(KeyCode.P)){
			paused = !paused;
			// With timeScale at 0, Time.deltaTime is 0, so the portrait timer and the sprinkler
			// message timer stop while paused.
			if(!paused) Time.timeScale = 1;
			else Time.timeScale = 0;
		}
		
		// Clearing the flag right after the send makes each message play only once.
		if(todo[1]>0 && message_flags[1]){
			
			message_sys.SendMessage("play_message",1);
			message_flags[1] = false;
			r_flickr = true;
		}
		if(todo[2]>0 && message_flags[2]){
			
			message_sys.SendMessage("play_message",2);
			message_flags[2] = false;
			r_flickr = true;
		}
		if(todo[3]>0 && message_flags[3]){
			
			message_sys.SendMessage("play_message",3);
			message_flags[3] = false;
			r_flickr = true;
		}
		if(todo[4]>0 && message_flags[4]){
			
			message_sys.SendMessage("play_message",4);
			message_flags[4] = false;
			r_flickr = true;
		}
		if(todo[5]>0 && message_flags[5]){
			
			message_sys.SendMessage("play_message",5);
			message_flags[5] = false;
			r_flickr = true;
		}
		
		// The timer advances only while message 6 is still pending. Once it reaches the wait, the
		// message plays once. After that the flag is false and both branches do nothing.
		if(sprinkler_message_timer >= sprinkler_message_wait_time || !message_flags[6]){
			if(message_flags[6]){
			message_sys.SendMessage("play_message",6);
			r_flickr = true;
			message_flags[6] = false;
			}
			
		}else{
			if(message_flags[6])sprinkler_message_timer += Time.deltaTime;
			}
	}
	
	public void OnGUI () {
		if (ENDINGEFFECT.isEndingPlaying == 0)
		{
			// {"kitchen", "Dining", "Fireplace", "Toilet", "Bedroom", "Sweeping", "Sprinkler"}
	   		GUI.skin = newSkin;
	   		
	   		GUI.Label(new Rect(5,Screen.height-380,80,50), sprinkler_labels[currentSprinklerLabel]);
			// Counts index the image arrays directly, so each array needs more entries than its
			// highest count. For example, a count of 2 needs at least three images.
			GUI.Label(new Rect(5,Screen.height-335,80,50), kitchen_images[todo[1]]);
			GUI.Label(new Rect(5,Screen.height-290,80,50), Diningroom_images[todo[2]]);
			GUI.Label(new Rect(5,Screen.height-245,80,50), fireplace_images[todo[3]]);
			GUI.Label(new Rect(5,Screen.height-200,80,50), toilet_images[todo[4]]);
			GUI.Label(new Rect(5,Screen.height-155,80,50), bedroom_images[todo[5]]);
			
			GUI.Label(new Rect(75,Screen.height-110,400,110),talltalkbox);
			
	   		GUI.Label(new Rect(5,Screen.height-110,70,120), rossum_blue[rossum_num]);
	   		
	   		
	   		GUI.Label(new Rect(Screen.width-300,-6,score_box.width*.75f,score_box.height*.75f), score_box);
	   		
	   		GUI.Label(new Rect(Screen.width-270,5,400,35), "S.C.O.R.E. " + player_comp.score);
	   		
	   		GUI.Label(new Rect(Screen.width-170,40,200,30), ""+player_comp.metal);
			
			// While paused, this sets timeScale to 0 again on every GUI pass. Clicking the
			// centered pause image unpauses, just as pressing P again does.
			if (paused == true) {
				Time.timeScale = (0);
				if (GUI.Button (new Rect (Screen.width/2-pause_image.width/2, Screen.height/2-pause_image.height/2, pause_image.width, pause_image.height), pause_image, GUIStyle.none)) {
					Time.timeScale = (1);
					paused = false;
				}
			}
		}
	   	
	}
	
	public void startflickr(){
		
		r_flickr = true;
	}
	
	public void stopflickr(){
		
		r_flickr = false;
	}
	
	public void job_done(int jobID){
		
		
		// Besides zeroing the count, completion plays sound index 1 through the object named
		// sfx_Interface.
		todo[jobID] = 0;
		
		GameObject.Find("sfx_Interface").SendMessage("playSndIndex", 1);
	}
	
	public void job_escalate(int jobID){
		
		todo[jobID]++;
		
	}
	
	/// <summary>
	/// This picks the sprinkler_labels entry drawn by OnGUI, so curL must be a valid index into
	/// that array.
	/// </summary>
	public void changeCurrentLabel(int curL){
		currentSprinklerLabel = curL;
	}
	
	public void Main () {
	
	}
}
