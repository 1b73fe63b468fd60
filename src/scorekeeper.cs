/*
 * Keeps game-wide tallies in static counters that other objects raise through chore_done, dead_bot
 * and sprinkler_placed. Update adds up play time and tracks the extremes of the player's score and
 * metal from the component found in Start. It passes each stat to the page's
 * "kongregate.stats.submit" function through Application.ExternalCall, but only when the stat
 * moves past the last value sent. ReportScores sends every stat at once. Main injects page scripts
 * whose callbacks deliver a pipe-separated "id|name|token" string, which is split into userId,
 * username and gameAuthToken.
 */
using UnityEngine;

[System.Serializable]
public class scorekeeper : MonoBehaviour {
	
	public player_script_v1 player_comp;
	
	/// <summary>
	/// These are static, so every scorekeeper instance shares them, and no code here ever resets
	/// them.
	/// </summary>
	public static int st_bots_destroyed;
	public static int st_total_chores;
	public static int st_total_stove;
	public static int st_total_dusting;
	public static int st_total_fireplace;
	public static int st_total_toilet;
	public static int st_total_TV;
	public static int st_total_sprinklers;
	public static int st_wavy;
	public static int st_impact;
	public static int st_omni;
	public static int st_max_score;
	/// <summary>
	/// The minimum starts at 0, so min_score is first submitted only once the score drops below
	/// zero.
	/// </summary>
	public static int st_min_score;
	public static int st_max_metal;
	public static int st_red_chores;
	public static float st_time_indoors;
	public static float st_time_outdoors;
	public static float st_playtime;
		
	public bool isKongregate;
	public int userId;
	public string username = "Guest";
	public string gameAuthToken = "";
	
	// variables to help report scores incrementally on change
	public int oldchores;
	public int oldSprinklers;
	
	/// <summary>
	/// 0 counts the stove, 1 dusting, 2 fireplace, 3 toilet and 4 TV. Any other number changes no
	/// tally, but the total is still rebuilt from its parts, so it always equals their sum.
	/// </summary>
	public void chore_done(int num){
		switch(num){
			case 0 : st_total_stove +=1; break;
			case 1 : st_total_dusting +=1; break;
			case 2 : st_total_fireplace +=1; break;
			case 3 : st_total_toilet +=1; break;
			case 4 : st_total_TV +=1; break;
		}
		
		st_total_chores = st_total_stove + st_total_dusting + st_total_fireplace + st_total_toilet + st_total_TV;
	}
	
	public void dead_bot(){
		st_bots_destroyed += 1;
	}
	
	/// <summary>
	/// 0 counts wavy, 1 impact and 2 omni sprinklers. Any other number changes no count, and the
	/// total is again rebuilt as their sum.
	/// </summary>
	public void sprinkler_placed(int num){
		switch(num){
			case 0 : st_wavy +=1; break;
			case 1 : st_impact +=1; break;
			case 2 : st_omni +=1; break;
		}
		
		st_total_sprinklers = st_wavy + st_impact + st_omni;
	}
	
	public void Start(){
		// The lookup needs an object named "player" that carries player_script_v1.
		player_comp = GameObject.Find("player").GetComponent(typeof(player_script_v1)) as player_script_v1;
		
	}
	
	/// <summary>
	/// The string is split on '|' as id, name and token. int.Parse throws if the first part isn't
	/// an integer, and fewer than three parts throws an IndexOutOfRangeException. Only this
	/// callback sets isKongregate.
	/// </summary>
	public void OnKongregateAPILoaded(object userInfoString)
	{
	  isKongregate = true;
	  string[] parameters = userInfoString.ToString().Split('|');
	  userId = int.Parse(parameters[0]);
	  username = parameters[1];
	  gameAuthToken = parameters[2];
	}
	
	public void OnKongregateUserSignedIn(object userInfoString){
		
		string[] parameters = userInfoString.ToString().Split('|');

		userId = int.Parse(parameters[0]);
		username = parameters[1];
		gameAuthToken = parameters[2];
	}
	
	public void Update(){
	
		// Frame Time Sum!
		st_playtime += Time.deltaTime;
		
		// Because of the else-if, one frame moves either the maximum or the minimum, never both.
		// Example: from 0, a score of -5 is not above 0 but is below it, so min_score becomes -5
		// and is submitted.
		if(player_comp.score > st_max_score){
			
			st_max_score = player_comp.score;
			
			Application.ExternalCall("kongregate.stats.submit", "max_score",st_max_score);
			
		}
		else if(player_comp.score < st_min_score){
			
			st_min_score = player_comp.score;
			
			Application.ExternalCall("kongregate.stats.submit", "min_score", st_min_score);
			
		}
		
		// make sure max metal is recorded!
			
		if(player_comp.metal > st_max_metal){
			
			st_max_metal = player_comp.metal;
			
			Application.ExternalCall("kongregate.stats.submit", "max_metal",st_max_metal);
			
		}
		
		// Submits when the total rises above the last reported value, and oldchores moves
		// only here.
		if(st_total_chores > oldchores){
			Application.ExternalCall("kongregate.stats.submit", "total_chores",st_total_chores);
			oldchores = st_total_chores;
		}
		
		// Sprinklers use the same high-water pattern: one submit per rise, and oldSprinklers keeps
		// the last value sent.
		if(st_total_sprinklers > oldSprinklers){
			Application.ExternalCall("kongregate.stats.submit", "total_sprinklers",st_total_sprinklers);
			oldSprinklers = st_total_sprinklers;
			
		}
		
	}
	
	/// <summary>
	/// This sends every stat, changed or not. additive_chores_ever repeats the chore total, and
	/// rossum_died always sends 1.
	/// </summary>
	public void ReportScores(){
		Application.ExternalCall("kongregate.stats.submit", "bots_destroyed", st_bots_destroyed);
			
		Application.ExternalCall("kongregate.stats.submit", "max_score",st_max_score);
		
		Application.ExternalCall("kongregate.stats.submit", "min_score", st_min_score);
		
		Application.ExternalCall("kongregate.stats.submit", "max_metal",st_max_metal);
		
		Application.ExternalCall("kongregate.stats.submit", "total_chores",st_total_chores);
		
		Application.ExternalCall("kongregate.stats.submit", "total_stove", st_total_stove);
		
		Application.ExternalCall("kongregate.stats.submit", "total_dusting", st_total_dusting);
		
		Application.ExternalCall("kongregate.stats.submit", "total_fireplace", st_total_fireplace);
		
		Application.ExternalCall("kongregate.stats.submit", "total_toilet", st_total_toilet);
		
		Application.ExternalCall("kongregate.stats.submit", "total_TV", st_total_TV);
		
		Application.ExternalCall("kongregate.stats.submit", "total_sprinklers", st_total_sprinklers);
		
		Application.ExternalCall("kongregate.stats.submit", "wavy_sprinklers", st_wavy);
		
		Application.ExternalCall("kongregate.stats.submit", "impact_sprinklers", st_impact);
		
		Application.ExternalCall("kongregate.stats.submit", "omni_sprinklers", st_omni);
		
		Application.ExternalCall("kongregate.stats.submit", "game_length", st_playtime);
		
		Application.ExternalCall("kongregate.stats.submit", "time_indoors", st_time_indoors);
		
		Application.ExternalCall("kongregate.stats.submit", "time_outdoors", st_time_outdoors);
		
		Application.ExternalCall("kongregate.stats.submit", "additive_chores_ever", st_total_chores);
		
		Application.ExternalCall("kongregate.stats.submit", "rossum_died", 1);

	}
	
	/// <summary>
	/// The first script calls initAPI only if the support object exists; the login listener then
	/// hands the user data back through SendMessage to the object named 'scorekeeper'.
	/// </summary>
	public void Main () {
	  
	  // The typeof guard means initAPI runs only when the page defines kongregateUnitySupport;
	  // otherwise this script does nothing.
	  string command = "if(typeof(kongregateUnitySupport) != 'undefined'){";
	  command += " kongregateUnitySupport.initAPI('scorekeeper', 'OnKongregateAPILoaded');";
	  command += "};";
	  Application.ExternalEval(command);
	  
	  // The listener joins id, name and token with '|', the format both callbacks split on. The
	  // target 'scorekeeper' must match this object's name for SendMessage to reach it.
	  command = "kongregate.services.addEventListener('login', function(){";
	  command += "   var services = kongregate.services;";
	  command += "   var params=[services.getUserId(), services.getUsername(), services.getGameAuthToken()].join('|');";
	  command += "   kongregateUnitySupport.getUnityObject().SendMessage('scorekeeper', 'OnKongregateUserSignedIn', params);";
	  command += "});";
	  Application.ExternalEval(command);
	  
	  
	}
}
