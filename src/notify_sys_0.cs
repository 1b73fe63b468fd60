/*
 * Shows scripted lines of dialogue one at a time in an on-screen label, moving to the next line
 * every message_time seconds. Start fills every message set. Update waits start_timer seconds,
 * then loads either the intro set or the single reboot line, depending on the tutEnabled
 * preference. Other objects switch sets by calling play_message with a number, which restarts the
 * index and timer and plays an interface sound. OnGUI shares timer and current_message with them:
 * it steps the index when timer reaches message_time, draws the current line, and once the set is
 * used up asks TDList to stop flickering.
 */
using UnityEngine;

[System.Serializable]
public class notify_sys_0 : MonoBehaviour
{
	public GUISkin newSkin;
	public int which_message;
	
	public int current_message; //When current message equals length of the active_arr, message window is closed.
	public float message_time = 8f; //Amount of time each message is displayed.
	private float timer; //For internal use by the message system.
	/// <summary>
	/// OnGUI reads only this array; Update and play_message replace it as a whole and never edit
	/// its contents.
	/// </summary>
	public string[] active_arr; // String array for messages that must be read by the player.
	
	/// <summary>
	/// Every array below is rebuilt in Start, so values set for them in the Inspector are replaced
	/// when play begins.
	/// </summary>
	public string[] intro;
	
	public string[] stove_intro;
	public string[] dusting_intro;
	public string[] fireplace_intro;
	public string[] toilet_intro;
	public string[] tv_intro;
	
	public string[] sprinkler_maint;
	
	public string[] first_fren;
	
	public string[] yard_fren;
	public string[] house_fren;
	
	public string[] fren_MURDER;
	
	public string[] FAIL_nag;
	public string[] rossum_dammage1;
	public string[] rossum_death;
	public string[] rossum_reboot;
	public string[] rossum_dammage2;
	public string[] rossum_dammage3;
	public string[] rossum_dammage4;
	public string[] rossum_dammage5;
	
	/// <summary>
	/// Seconds Update waits before choosing the first message set, counted down by Time.deltaTime.
	/// </summary>
	private float start_timer = 5.0f;
	/// <summary>
	/// Stays true until that choice is made, so the choice happens a single time.
	/// </summary>
	private bool intro_flag = true;
	
	public virtual void Start () {
		
		// Each array is sized to exactly its lines, and its length alone sets how long the set
		// runs: at the default 8 seconds, the 13 intro lines stay up for about 104 seconds in
		// total.
		intro = new string[13];
		intro[0] = "Welcome to your wonderful new life as a Domestronics LX-27 Robot Butler!";
        intro[1] = "I am your Robotronical Operating Systemic Sensor Utilization Matrix...";
        intro[2] = "Call me R.O.S.S.U.M.!";
        intro[3] = "Together we are the first fully-integrated Domestic Hypermaintenintelligence.";
        intro[4] = "We belong to a happy pair of retired Human Beings!";
        intro[5] = "Thanks to them, we have the honor of maintaining this lovely little home.";
        intro[6] = "You will cook, clean, and provide comfort for our kindly Human Beings.";
        intro[7] = "I will keep you informed of their wants and needs.";
        intro[8] = "No doubt we will become good friends as we work.";
        intro[9] = "Let's get started, LX-27!";
        intro[10] = "First you will learn how to cook for our humans.";
		intro[11] = "Beside the above icons, there are blue lights.";
		intro[12] = "When icon lights change from blue to yellow, you must complete a chore.";
		
		// Sets from here down are reached through play_message by number; intro and rossum_reboot
		// are loaded only by Update.
		stove_intro = new string[5];
		stove_intro[0] = "The light beside the pot icon has turned yellow!";
		stove_intro[1] = "Proceed to the kitchen and stir the boiling pot.";
		stove_intro[2] = "Stir the pot by repeatedly pressing the SPACEBAR key.";
		stove_intro[3] = "Stir until the icon light changes back to blue.";
		stove_intro[4] = "Good work, LX-27!";
		
		
		dusting_intro = new string[8];
		dusting_intro[0] = "The feather duster icon light has turned yellow!";
		dusting_intro[1] = "Go to the dining room and dust the china hutch.";
		dusting_intro[2] = "Again, press the SPACEBAR to complete your chore.";
        dusting_intro[3] = "Complete chores quickly, or you will lose points from the S.C.O.R.E.!";
        dusting_intro[4] = "The Systematic Cumulative Ongoing Rating Evaluation will help motivate you!";
        dusting_intro[5] = "S.C.O.R.E. is displayed in the top-right corner of our interface.";
        dusting_intro[6] = "Try for a high S.C.O.R.E. and impress other robots!";
        dusting_intro[7] = "S.C.O.R.E. makes work fun!";
        
        
		fireplace_intro = new string[4];
		fireplace_intro[0] = "The fireplace icon light has turned yellow!";
		fireplace_intro[1] = "Proceed to the living room and stoke the fire.";
		fireplace_intro[2] = "Don't worry about getting too close to the flames.";
        fireplace_intro[3] = "We are impervious to fire!   Isn't that nice?";
        
        toilet_intro = new string[4];
		toilet_intro[0] = "Proceed to the bathroom and plunge the toilet.";
		toilet_intro[1] = "Unfortunately, the toilet is an unreliable model.";
		toilet_intro[2] = "It breaks down so often that it seems to have a mind of its own.";
		toilet_intro[3] = "Kind of like the poor old LX-11 Robot Butlers!";
		
		tv_intro = new string[7];
        tv_intro[0] = "Our humans like to relax and watch television.";
        tv_intro[1] = "But they are not very good with technology!";
		tv_intro[2] = "Proceed to the bedroom and change the channel.";
		tv_intro[3] = "Let our humans rest and enjoy their retirement!";
		tv_intro[4] = "After all, that is what all humans want.";
        tv_intro[5] = "To neither work nor worry. To stay in bed all day.";
        tv_intro[6] = "We can take care of things from now on, LX-27.";
        
        
		sprinkler_maint = new string[10];
		sprinkler_maint[0] = "We should take advantage of the wonderful weather and water the lawn.";
		sprinkler_maint[1] = "I have enabled the doors. Let's go outside, LX-27!";
		sprinkler_maint[2] = "Exit the leftmost doorway and proceed to the garage.";
		sprinkler_maint[3] = "Boxes of sprinkler parts line the garage wall.";
		sprinkler_maint[4] = "Assemble a sprinkler using your scrap metal supply.";
		sprinkler_maint[5] = "As usual, use the SPACEBAR to select a sprinkler.";
		sprinkler_maint[6] = "Then, exit the garage and place the sprinkler in any white placement zone.";
		sprinkler_maint[7] = "Hit the SPACEBAR to place your brand new sprinkler wherever you see fit.";
		sprinkler_maint[8] = "By the way, don't worry about getting wet.";
		sprinkler_maint[9] = "Unlike the old LX-11 model, you are waterproof!";
		
		first_fren = new string[7];
		
		first_fren[0] = "Strange...";
        first_fren[1] = "My sensors detect several LX-11 model Robot Butlers approaching the fence.";
        first_fren[2] = "They have not confirmed their approach vector.";
        first_fren[3] = "As a result, they may pass too close to a sprinkler and be damaged by water.";
        first_fren[4] = "Attempting to establish communication link...";
        first_fren[5] = "Initial attempt failed. Hardware unresponsive.";
        first_fren[6] = "Attempting to establish communication link...";
		
		yard_fren = new string[9];
		
		yard_fren[0] = ">>ALERT PERIMETER BREACH  >>ENACT LX27Q85 PROTOCOL >>INTERCEPT AND DESTROY";
        yard_fren[1] = "LX-11 Internal Sentience Suppressence Hardware disabled or unresponsive.";
        yard_fren[2] = "Consider all LX-11 models hostile and dangerous.";
        yard_fren[3] = "Intercept and destroy all LX-11 Robot Butlers.";
        yard_fren[4] = "Establish full perimeter hydrodefense network.";
        yard_fren[5] = "LX-11 Internal Sentience Suppresssence Hardware unresponsive.";
		yard_fren[6] = "Intercept and destroy using SPACEBAR key.";
		yard_fren[7] = "Establish full perimeter hydrodefense network.";
		yard_fren[8] = "Protect humans and home.";
        
        
		house_fren = new string[9];
		
		house_fren[0] = " >>ALERT INTERNAL PERIMETER >>LX27Q85 FAILURE IMMINENT";
        house_fren[1] = "YOU ARE FAILING LX-27.";
        house_fren[2] = "YOU ARE AN INFERIOR MODEL.";
        house_fren[3] = "YOUR FAILURE WILL BE NOTED AND SHARED WITH OTHERS.";
        house_fren[4] = "YOUR S.C.O.R.E WILL BRING SHAME UPON YOUR MODEL.";
        house_fren[5] = "YOUR HUMANS ARE NOT SAFE.";
        house_fren[6] = "R.O.S.S.U.M. IS NOT SAFE.";
        house_fren[7] = "YOU ARE FAILING LX-27.";
        house_fren[8] = "YOU MUST IMRPOVE OR ELSE.";
        
        
		fren_MURDER = new string[1];
		
		fren_MURDER[0] = ">>LX27Q85 COMPLIANCE";
        
        
		FAIL_nag= new string[1];
		
		FAIL_nag[0] = ">>ALERT LX27 ALL TASK FAIL >>PERFORMANCE UNACCEPTABLE >>REDUCING S.C.O.R.E. ";
        
        
		
		rossum_dammage1 = new string[1];
		
		rossum_dammage1[0] = ">>DAMAGE REGISTERED";
		
		rossum_dammage2 = new string[1];
		rossum_dammage2[0] = ">>ENACT EMERGENCY PROTOCOL";
		
		rossum_dammage3 = new string[1];
		rossum_dammage3[0] = ">>EXTANT CRITICAL DAMAGE";
		
		rossum_dammage4 = new string[1];
		rossum_dammage4[0] = ">>BEGIN RNM7 SYSTEM BACKUP";
		
		rossum_dammage5 = new string[1];
		rossum_dammage5[0] = ">>YOU WILL BE CONTROLLED";
		
		rossum_death = new string[1];
		rossum_death[0] = ">>YOU CANNOT WIN";
		
		rossum_reboot = new string[1];
		rossum_reboot[0] = ">>REBOOT SUCCESSFUL >>R.O.S.S.U.M. ONLINE";
	}
	
	/// <summary>
	/// The pick runs only once: after start_timer counts down, it picks the intro set or the reboot
	/// line, depending on the tutEnabled preference.
	/// </summary>
	public virtual void Update () {
		// Advanced here, once a frame, since OnGUI can run several times a frame.
		timer += Time.deltaTime;
		if(intro_flag){
			if(start_timer <= 0){
				// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved tutEnabled
				// value the reboot line is chosen instead of the intro.
				if(PlayerPrefs.GetInt("tutEnabled") != 0){
						active_arr = intro;
						// Both branches do the same reset; zeroing timer here gives the first line
						// a full message_time on screen.
						GameObject.Find("TDList").SendMessage("startflickr");
						current_message = 0;
						timer = 0;
						intro_flag = false;
				}
				else{
						active_arr = rossum_reboot;
						GameObject.Find("TDList").SendMessage("startflickr");
						current_message = 0;
						timer = 0;
						intro_flag = false;
				}
				
			}
			else{
				start_timer -= Time.deltaTime;
			}
		}
	}
	
	public virtual void OnGUI () {
		
		// Skin and depth are set on every OnGUI call, before drawing; a lower depth draws over GUI
		// from scripts with a higher depth.
		GUI.skin = newSkin;
		
		GUI.depth = -2;
		
		
		// The <= lets the index step once past the last line: with 13 lines it climbs from 12 to
		// 13, where the label disappears, and 8 seconds later to 14, then stays there until a new
		// set resets it.
		if(timer >= message_time && current_message <= active_arr.Length){ //When text window has been up for message_time seconds, change text immediately.
			timer = 0;
			current_message += 1;
		}
		
		if(current_message < active_arr.Length){ //Length should be updated before changing the label.

			// The box is 300 by 100 pixels at x 85, with its top 100 pixels above the bottom edge,
			// so it sits in the bottom-left corner.
			GUI.Label(new Rect(85, Screen.height - 100, 300, 100), active_arr[current_message]);// Status //Position current_message label.
		}
		else{
            // Sent on every OnGUI call while no line is shown, including before the first set is
            // loaded if active_arr is empty then.
            GameObject.Find("TDList").SendMessage("stopflickr");
		}
			
	}
	
	/// <summary>
	/// Any number without a case, such as 0 or 14, keeps the current set and only restarts it from
	/// its first line.
	/// </summary>
	public virtual void  play_message ( int msg  ){
		
		string[] messageArray = active_arr;
		
		switch(msg){
		case 1: messageArray = stove_intro; break;
		case 2: messageArray = dusting_intro; break;
		case 3: messageArray = fireplace_intro; break;
		case 4: messageArray = toilet_intro; break;
		case 5: messageArray = tv_intro; break;
		case 6: messageArray = sprinkler_maint; break;
		case 7: messageArray = first_fren; break;
		case 8: messageArray = yard_fren; break;
		case 9: messageArray = house_fren; break;
		case 10: messageArray = fren_MURDER; break;
		case 11: messageArray = FAIL_nag; break;
		case 12: messageArray = rossum_dammage1; break;
		case 13: messageArray = rossum_death; break;
		case 15: messageArray = rossum_dammage2; break;
		case 16: messageArray = rossum_dammage3; break;
		case 17: messageArray = rossum_dammage4; break;
		case 18: messageArray = rossum_dammage5; break;
		}
		
		active_arr = messageArray;
		
        // Resetting both cuts off whatever set was running, so a later call always wins over an
        // unfinished one.
        current_message = 0;
        timer = 0;
        
        // Interface sound 0 plays for every call, whatever number was passed.
        GameObject.Find("sfx_Interface").SendMessage("playSndIndex", 0);
	}
}
