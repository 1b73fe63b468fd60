// Test helper: a launch of the game through example/'s Host, with PlayerPrefs in a file of its own and
// the scripts' static fields set first, as the tests run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	public Host host;
	public List<string> printed = new List<string>();

	/// tutorial: the saved tutorial switch, or -1 for no saved settings at all.
	public Game(int tutorial, bool keepPrefs = false)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "robot-butler-tests-prefs.txt");
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		if (tutorial >= 0) PlayerPrefs.SetInt("tutEnabled", tutorial);
		foreach (FieldInfo f in typeof(scorekeeper).GetFields(BindingFlags.Public | BindingFlags.Static))
			f.SetValue(null, f.FieldType == typeof(float) ? (object)0f : 0);
		ENDINGEFFECT.isEndingPlaying = 0;
		rossum_attack_zone.isdying = false;
		newMusicManager.numBotsZone1 = newMusicManager.numBotsZone2 = newMusicManager.numBotsZone3 = 0;
		player_script_v1.isTweening = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Engine.output = printed.Add;
		host = new Host();
	}

	/// The house, through the menu's start button.
	public static Game House(int tutorial)
	{
		Game game = new Game(tutorial);
		game.Do("click button_start", "wait 0.1");
		return game;
	}

	public void Do(params string[] lines)
	{
		foreach (string line in lines) host.Do(line);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static player_script_v1 Player { get { return Get<player_script_v1>("player"); } }

	/// The texts the screen draws now.
	public static List<string> Screen()
	{
		List<string> texts = new List<string>();
		foreach (GUI.Item item in GUI.drawn) texts.Add(item.text);
		return texts;
	}

	/// Runs frames until the condition holds, at most the given seconds; true if it held.
	public bool WaitFor(System.Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 50; i++)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}
}
