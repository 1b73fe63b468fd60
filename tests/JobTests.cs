// One short test a job of shared/jobs.md, played through the levels as example/ builds them.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void MenuArrowsAndButtonsTurnThePages()
	{
		// The prefs file is emptied and no tutorial switch is saved, so the menu starts from its
		// defaults.
		Game game = new Game(-1);
		MM_MagazineController mm = Game.Get<MM_MagazineController>("magazine");
		// On page 1 the start button is raised to 0.05 and the back arrow shows. On page 3,
		// reached by the credits button, the forward arrow is hidden and the start button sits at
		// -1.
		game.Do("wait 0.1", "click arrow_forward", "wait 0.5");
		Assert.Equal(1, mm.currentPage);
		Assert.Equal("open", GameObject.Find("page_1").animation.playing);
		Assert.Equal(0.05f, GameObject.Find("button_start").transform.localPosition.y);
		Assert.True(GameObject.Find("arrow_back").renderer.enabled);
		game.Do("click button_credits", "wait 0.5");
		Assert.Equal(3, mm.currentPage);
		Assert.False(GameObject.Find("arrow_forward").renderer.enabled);
		Assert.Equal(-1f, GameObject.Find("button_start").transform.localPosition.y);
		// Two back clicks with no wait between them turn one page only, from 3 to 2. The settings
		// page then shows its quality marker and its raised music button.
		game.Do("click arrow_back", "click arrow_back", "wait 1");
		Assert.Equal(2, mm.currentPage);
		Assert.True(GameObject.Find("quality_marker").renderer.enabled);
		Assert.Equal(0.05f, GameObject.Find("music_50").transform.localPosition.y);

		// A second forward click before page 1's buttons rise leaves page 2 laid out as page 2.
		game = new Game(-1);
		// The second click lands 0.26 s after the first, while the turn to page 1 is under way. It
		// must still end on page 2 with the start button lowered.
		game.Do("wait 0.1", "click arrow_forward", "wait 0.26", "click arrow_forward", "wait 0.5");
		Assert.Equal(2, Game.Get<MM_MagazineController>("magazine").currentPage);
		Assert.Equal(-1f, GameObject.Find("button_start").transform.localPosition.y);
		Assert.Equal(0.05f, GameObject.Find("music_50").transform.localPosition.y);
	}

	[Fact]
	public void MenuSettingsAreSavedAndTheNextLaunchRestoresThem()
	{
		Game game = new Game(-1);
		// The tutorial is turned off, then settings opens and low quality, 25% sound and 50% music
		// are chosen. Each choice takes effect at once, and the tutorial and music choices are
		// checked in the prefs.
		game.Do("wait 0.1", "click arrow_forward", "wait 0.5", "click button_tutorial", "click button_settings", "wait 1",
			"click quality_low", "click sfx_25", "click music_50");
		Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("tutEnabled"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(-0.4509217f, GameObject.Find("quality_marker").transform.localPosition.z);

		// Quality is put back to the default, so the next check passes only if the launch reads
		// the saved level.
		QualitySettings.currentLevel = QualityLevel.Good;
		// keepPrefs leaves the file written above, as a second launch of the game would find it.
		game = new Game(-1, true);
		game.Do("wait 0.1");
		Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0, Game.Get<MM_MagazineController>("magazine").isTutorialEnabled);
		// The sfx and music markers are placed at the positions for the saved 25% and 50%.
		Assert.Equal(-0.6055744f, GameObject.Find("sfx_marker").transform.localPosition.z);
		Assert.Equal(-0.641111f, GameObject.Find("music_marker").transform.localPosition.z);
	}

	[Fact]
	public void StartLoadsTheHouseThatFollowsTheTutorialSwitch()
	{
		// With the tutorial off, the first wave comes in about 45 s, the door waits 1 s, and the
		// stove breaks somewhere between 30 and 91 s.
		Game game = Game.House(0);
		Assert.Equal(1, Application.loadedLevel);
		Assert.InRange(Game.Get<MasterSpawner>("MasterSpawner").timeTilWave, 44, 45);
		Assert.Equal(1f, Game.Get<door_trigger_0>("triggerZoneUp").door_wait_time);
		Assert.InRange(Game.Get<stove_zone_activate>("stove").wait_time, 30, 91);
		game.Do("wait 5.5");
		Assert.Contains(">>REBOOT SUCCESSFUL >>R.O.S.S.U.M. ONLINE", Game.Screen());

		// With the tutorial on, the first wave moves to about 360 s, the door waits 234 s, and the
		// stove breaks after exactly 10 s.
		game = Game.House(1);
		Assert.InRange(Game.Get<MasterSpawner>("MasterSpawner").timeTilWave, 359, 360);
		Assert.Equal(234f, Game.Get<door_trigger_0>("triggerZoneUp").door_wait_time);
		Assert.Equal(10f, Game.Get<stove_zone_activate>("stove").wait_time);
		game.Do("wait 5.5");
		Assert.Contains("Welcome to your wonderful new life as a Domestronics LX-27 Robot Butler!", Game.Screen());
	}

	[Fact]
	public void SpaceAtAStationTurnsThePlayerToItsPoseAndToolThenDoesTheChore()
	{
		Game game = Game.House(1);
		Animation robit = GameObject.Find("Robit").animation;
		// The walking animation plays on the way, and idle takes over within 1.5 s of arriving.
		game.Do("walk diningroom");
		Assert.Equal("walking", robit.playing);
		game.Do("wait 1.5");
		Assert.Equal("idle", robit.playing);
		// The first press only turns the player to the table's pose and switches to tool 1, the
		// duster, with no spoon left in the scene. The second press starts the dusting and its
		// swish.
		game.Do("press space", "wait 1.2");
		Assert.True(Game.Player.transform.rotation == GameObject.Find("pose_table").transform.rotation);
		Assert.Equal(1, Game.Player.current_tool);
		Assert.True(GameObject.Find("duster").activeInHierarchy);
		Assert.Null(GameObject.Find("spoon"));
		game.Do("press space");
		Assert.Equal("dusting", robit.playing);
		Assert.Equal("dusting swish", GameObject.Find("sfx_Chores").audio.oneShot.name);
	}

	[Fact]
	public void AChoreBreaksEscalatesCostsScoreAndSixPressesFixIt()
	{
		Game game = Game.House(1);
		stove_zone_activate stove = Game.Get<stove_zone_activate>("stove");
		// With the tutorial the stove breaks at 10 s, so at 10.5 s it is yellow (state 1) with the
		// boil-over effect. 15.5 s later it is red (state 2), with fire and a pot jittering at
		// 0.1.
		game.Do("wait 10.5");
		Assert.Equal(1, stove.ZoneState);
		Assert.Contains("kitchen 1 yellow", Game.Screen());
		Assert.True(GameObject.Find("pot_boiling_over").particleEmitter.emit);
		game.Do("wait 15.5");
		Assert.Equal(2, stove.ZoneState);
		Assert.Contains("kitchen 2 red", Game.Screen());
		Assert.True(GameObject.Find("stove_fire").particleEmitter.emit);
		Assert.Equal(0.1f, Game.Get<PotJitter>("pot").multiplier);
		int score = Game.Player.score;
		// While red the chore drains score: 3 s cost between 2 and 4 points.
		game.Do("wait 3");
		Assert.InRange(score - Game.Player.score, 2, 4);

		game.Do("walk stove");
		score = Game.Player.score;
		// Six presses at the stove clear it, add about 50 points, count one stove job and submit
		// the chore total to the page.
		game.Do("press space 6");
		Assert.Equal(0, stove.ZoneState);
		Assert.InRange(Game.Player.score - score, 48, 50);
		Assert.Contains("kitchen 0 blue", Game.Screen());
		Assert.Equal(1, scorekeeper.st_total_stove);
		Assert.Contains("ExternalCall kongregate.stats.submit(\"total_chores\", 1)", game.printed);
	}

	[Fact]
	public void RobotTrafficDirtiesASpotAndThreePressesCleanIt()
	{
		Game game = Game.House(0);
		DirtScript dirt = Game.Get<DirtScript>("dirt_spot");
		// This waits up to 100 s, which is 5000 frames at WaitFor's 50 a second, for robot traffic
		// to dirty the spot. Without the tutorial the first wave comes early.
		Assert.True(game.WaitFor(() => dirt.dirt_state > 0, 100));
		Assert.True(GameObject.Find("DIRTFX").particleEmitter.emit);
		// Two presses leave the spot dirty. The third, given a tenth of a second, cleans it and
		// stops the dirt effect.
		game.Do("walk dirt_spot", "press space 2");
		Assert.NotEqual(0, dirt.dirt_state);
		game.Do("press space", "wait 0.1");
		Assert.Equal(0, dirt.dirt_state);
		Assert.False(GameObject.Find("DIRTFX").particleEmitter.emit);
	}

	[Fact]
	public void TheHudShowsTheStateAndPPausesTime()
	{
		Game game = Game.House(1);
		List<string> screen = Game.Screen();
		// At start the HUD shows a zero score, a text 40, no sprinkler carried and the bedroom TV
		// chore in blue (state 0).
		Assert.Contains("S.C.O.R.E. 0", screen);
		Assert.Contains("40", screen);
		Assert.Contains("no sprinkler", screen);
		Assert.Contains("bedroom tv 0 blue", screen);
		// P holds Time.time still through the 2 s wait and shows the pause image, and a second P
		// lets time run again.
		game.Do("press p");
		float time = Time.time;
		game.Do("wait 2");
		Assert.Equal(time, Time.time);
		Assert.Contains("pause image", Game.Screen());
		game.Do("press p", "wait 1");
		Assert.True(Time.time > time);
		// Pausing again and then clicking 512, 384, the centre of the stub's 1024 x 768 screen,
		// also unpauses, with timeScale back at 1.
		game.Do("press p", "click 512 384", "wait 1");
		Assert.False(Game.Get<to_do_3>("TDList").paused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheAssistantTalksIntroLessonsAndTheSprinklerLesson()
	{
		Game game = Game.House(1);
		// The lessons come at set times. The welcome shows by 5.5 s, the yellow-pot warning by
		// 10.5 s (just after the stove breaks), the stirring hint by 18.5 s and the sprinkler
		// lesson by 120.5 s.
		game.Do("wait 5.5");
		Assert.Contains("Welcome to your wonderful new life as a Domestronics LX-27 Robot Butler!", Game.Screen());
		Assert.True(Game.Get<to_do_3>("TDList").r_flickr);
		game.Do("wait 5");
		Assert.Contains("The light beside the pot icon has turned yellow!", Game.Screen());
		game.Do("wait 8");
		Assert.Contains("Proceed to the kitchen and stir the boiling pot.", Game.Screen());
		game.Do("wait 102");
		Assert.Contains("We should take advantage of the wonderful weather and water the lawn.", Game.Screen());
	}

	[Fact]
	public void ASprinklerIsBoughtCarriedPlacedAndHurtsRobots()
	{
		Game game = Game.House(0);
		// Buying a wavy sprinkler takes 20 metal and leaves 20. The sprinkler goes into the
		// player's hands, and its arrow, the placement grid and the HUD label appear.
		game.Do("walk buy_wavy", "press space");
		Assert.Equal(20, Game.Player.metal);
		Assert.Equal(1, Game.Player.player_carry);
		Assert.True(GameObject.Find("arrow_wavy").activeInHierarchy);
		Assert.True(GameObject.Find("sprinkler_grid").activeInHierarchy);
		Assert.Contains("wavy sprinkler", Game.Screen());
		game.Do("walk sprinkler_zone_A");
		// Entering a placement zone while carrying a sprinkler shows its preview there.
		Assert.True(GameObject.Find("wavy_preview_A").activeInHierarchy);
		// Coming back into the zone with space held places nothing until a fresh press.
		game.Do("walk waypoint_yard");
		Input.SetKey(KeyCode.Space, true);
		game.Do("walk sprinkler_zone_A", "wait 0.1");
		Input.SetKey(KeyCode.Space, false);
		Assert.Null(GameObject.Find("wavy_sprinkler(Clone)"));
		// With space up for a frame, this press counts as new. It places the sprinkler, empties
		// the hands, counts it and reports it to the page, and a robot is destroyed within 60 s.
		game.Do("wait 0.1", "press space");
		Assert.NotNull(GameObject.Find("wavy_sprinkler(Clone)"));
		Assert.Equal(0, Game.Player.player_carry);
		Assert.Equal(1, scorekeeper.st_wavy);
		Assert.Contains("no sprinkler", Game.Screen());
		Assert.Contains("ExternalCall kongregate.stats.submit(\"total_sprinklers\", 1)", game.printed);
		Assert.True(game.WaitFor(() => scorekeeper.st_bots_destroyed > 0, 60));
	}

	[Fact]
	public void RobotWavesWalkThePathRaiseTheMusicAndSetOffMessages()
	{
		Game game = Game.House(0);
		// Waves start within 60 s. The first bot walks at speed 2, and the 'Strange...' message
		// follows within 5 s.
		Assert.True(game.WaitFor(() => GameObject.FindGameObjectsWithTag("FBOT").Length > 0, 60));
		GameObject[] bots = GameObject.FindGameObjectsWithTag("FBOT");
		Assert.Equal(2f, bots[0].GetComponent<frenemy_AI_2>().speed);
		Assert.True(game.WaitFor(() => Game.Screen().Contains("Strange..."), 5));
		// Six seconds on, the bot has moved below x 40 and robots are counted in zone 1 or 2.
		// Music track 2 is up, the breach alert shows, and within 60 s Rossum has taken damage.
		game.Do("wait 6");
		Assert.True(bots[0].transform.position.x < 40);
		Assert.True(newMusicManager.numBotsZone1 + newMusicManager.numBotsZone2 > 0);
		Assert.True(GameObject.Find("music_track_2").audio.volume > 0);
		Assert.Contains(">>ALERT PERIMETER BREACH  >>ENACT LX27Q85 PROTOCOL >>INTERCEPT AND DESTROY", Game.Screen());
		Assert.True(game.WaitFor(() => Game.Get<rossum_attack_zone>("rossum").health < 2000, 60));
	}

	[Fact]
	public void TouchingARobotAndSpaceKillItForScoreAndMetal()
	{
		Game game = Game.House(0);
		// Busted chores would cost score while the fight goes on.
		foreach (string station in new string[] { "stove", "diningroom", "fireplace", "toilet", "tv" })
		{
			// Each station's first MonoBehaviour gets task_missed_score 0 by reflection, since the
			// field is looked up by name on whichever script is there.
			Component zone = GameObject.Find(station).GetComponents(typeof(MonoBehaviour))[0];
			zone.GetType().GetField("task_missed_score").SetValue(zone, 0);
		}
		// This waits up to 90 s for a live robot below x 6.
		Assert.True(game.WaitFor(() => Inside() != null, 90));
		GameObject bot = Inside();
		frenemy_AI_2 ai = bot.GetComponent<frenemy_AI_2>();
		// The test makes up to five rounds of walking to the bot, attacking and waiting half a
		// second, and stops once the bot is dead.
		for (int i = 0; i < 5 && !ai.amIDead; i++) game.Do("walk " + bot.name, "press space", "wait 0.5");
		Assert.True(ai.amIDead);
		Assert.Equal("die", bot.transform.Find("Robit").animation.playing);
		game.Do("wait 0.7");
		// Destroyed 0.7 s after dying, the bot's object compares as false. The kill is counted,
		// the player's score equals its point value, and picking up its metal brings the player's
		// metal to 50.
		Assert.False(bot);
		Assert.Equal(1, scorekeeper.st_bots_destroyed);
		Assert.Equal(ai.point_value, Game.Player.score);
		game.Do("walk metal(Clone)", "wait 0.1");
		Assert.Equal(50, Game.Player.metal);
	}

	/// <summary>
	/// Returns the first FBOT-tagged robot that is still alive and has x below 6, or null if there
	/// is none.
	/// </summary>
	static GameObject Inside()
	{
		foreach (GameObject bot in GameObject.FindGameObjectsWithTag("FBOT"))
			if (bot.transform.position.x < 6 && !bot.GetComponent<frenemy_AI_2>().amIDead) return bot;
		return null;
	}

	[Fact]
	public void TheDoorOpensForThePlayerAndARobotPriesIt()
	{
		Game game = Game.House(0);
		door_0 door = Game.Get<door_0>("door");
		// After 2 s the player walks into the trigger, and within 1 s the door is fully open with
		// its half at z 2.4. Walking to the table shuts it again.
		game.Do("wait 2", "walk triggerZoneUp", "wait 1");
		Assert.True(door.door_position >= 1);
		Assert.Equal(2.4f, GameObject.Find("door_half_A").transform.localPosition.z);
		game.Do("walk pose_table", "wait 1");
		Assert.True(door.door_position <= 0);
		// The test then waits for a robot to start prying (door_state 1); the trigger's nearbot is
		// that robot.
		Assert.True(game.WaitFor(() => door.door_state == 1, 90));
		frenemy_AI_2 pryer = Game.Get<door_trigger_0>("triggerZoneUp").nearbot.GetComponent<frenemy_AI_2>();
		game.Do("wait 3");
		// Three seconds of prying open the door only 0.2 to 0.4.
		Assert.InRange(door.door_position, 0.2f, 0.4f);
		// The robot's move to the door takes five seconds.
		Assert.Equal(1, pryer.tween_state);
		game.Do("wait 2.1");
		Assert.Equal(3, pryer.tween_state);
		// Killing the pryer from door_target sets the door's state back to 0.
		for (int i = 0; i < 5 && !pryer.amIDead; i++) game.Do("walk door_target", "press space", "wait 0.5");
		Assert.True(pryer.amIDead);
		Assert.Equal(0, door.door_state);
	}

	[Fact]
	public void RobotsWearRossumDownAndItsEndingLoadsTheEndScreen()
	{
		Game game = Game.House(0);
		rossum_attack_zone rossum = Game.Get<rossum_attack_zone>("rossum");
		// Robots bring Rossum's health below 980 within 120 s, which turns on its sparks and shows
		// the damage message.
		Assert.True(game.WaitFor(() => rossum.health < 980, 120));
		Assert.True(GameObject.Find("rossum_sparks").particleEmitter.emit);
		Assert.Contains(">>DAMAGE REGISTERED", Game.Screen());
		// Its death starts the ending: the camera's noise effect, the death stat sent to the page
		// and, within 5 s, level 2.
		Assert.True(game.WaitFor(() => ENDINGEFFECT.isEndingPlaying == 1, 120));
		Assert.True(Game.Get<NoiseEffect>("Main Camera").enabled);
		Assert.Contains("ExternalCall kongregate.stats.submit(\"rossum_died\", 1)", game.printed);
		Assert.True(game.WaitFor(() => Application.loadedLevel == 2, 5));
	}

	[Fact]
	public void TheEndScreenTypesItsLinesAndLastTheStats()
	{
		Game game = new Game(-1);
		// The stats are set directly before level 2 loads, so the end screen has non-zero values
		// to type.
		scorekeeper.st_bots_destroyed = 3;
		scorekeeper.st_max_score = 120;
		Application.LoadLevel(2);
		game.Do("wait 3");
		// After 3 s the first line is typed and the last one is still empty.
		Assert.Equal(">> console line 0", Game.Get<GUIText>("console_line_0").text);
		Assert.Equal("", Game.Get<GUIText>("console_line_9").text);
		// Line breaks are stripped first, so the stats match however the text is broken; the
		// typing gets up to 60 s to finish.
		Assert.True(game.WaitFor(() => Game.Get<GUIText>("console_line_9").text.Replace("\n", "").EndsWith("MaX_sCorEs120"), 60));
		Assert.Contains("ToTal_caRnaGe3", Game.Get<GUIText>("console_line_9").text);
		Assert.Equal(">> console line 8", Game.Get<GUIText>("console_line_8").text);
	}

	[Fact]
	public void ThePageSignsTheUserIn()
	{
		Game game = Game.House(1);
		// The printed lines are joined, so the API request is found even inside a longer line.
		Assert.Contains("kongregateUnitySupport.initAPI('scorekeeper', 'OnKongregateAPILoaded')", string.Join("\n", game.printed));
		// The page's reply carries user id, name and token separated by |. A later sign-in
		// replaces them and submits the metal maximum of 40.
		game.Do("send scorekeeper OnKongregateAPILoaded 7|name|token");
		scorekeeper keeper = Game.Get<scorekeeper>("scorekeeper");
		Assert.True(keeper.isKongregate);
		Assert.Equal(7, keeper.userId);
		Assert.Equal("name", keeper.username);
		Assert.Equal("token", keeper.gameAuthToken);
		game.Do("send scorekeeper OnKongregateUserSignedIn 8|other|token8");
		Assert.Equal("other", keeper.username);
		Assert.Contains("ExternalCall kongregate.stats.submit(\"max_metal\", 40)", game.printed);
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndCountsTimeInsideAndOutside()
	{
		Game game = Game.House(1);
		camera_move cam = Game.Get<camera_move>("Main Camera");
		// Indoors the camera aims at its inside position and indoor time counts. In the yard it
		// switches to outside, and outdoor time passes 2 s of the 3.
		game.Do("wait 1");
		Assert.True(cam.targetpos == cam.inside);
		Assert.True(scorekeeper.st_time_indoors > 0.5f);
		game.Do("walk waypoint_yard", "wait 3");
		Assert.True(cam.targetpos == cam.outside);
		Assert.True(scorekeeper.st_time_outdoors > 2);
		// The rig trails the player by 24 on x, checked to 3 decimal places.
		Assert.Equal(Game.Player.transform.position.x - 24, GameObject.Find("camera_rig").transform.position.x, 3);
	}

	[Fact]
	public void SoundsPlayAtTheSavedVolumes()
	{
		Game game = new Game(1);
		// The volumes are saved after launch but before the start click, so the house reads these
		// values.
		PlayerPrefs.SetFloat("sfxVolume", 0.5f);
		PlayerPrefs.SetFloat("musicVolume", 0.25f);
		game.Do("click button_start", "wait 11");
		AudioSource beep = GameObject.Find("sfx_Interface").audio;
		// Both sounds play at 0.8 of their saved volume: 0.5 gives the beep 0.4, and 0.25 gives
		// track 1 0.2. Track 4 is playing at volume 0.
		Assert.Equal(0.4f, beep.volume, 3);
		Assert.Equal("message beep", beep.oneShot.name);
		Assert.Equal(0.2f, GameObject.Find("music_track_1").audio.volume, 3);
		Assert.True(GameObject.Find("music_track_4").audio.isPlaying);
		Assert.Equal(0f, GameObject.Find("music_track_4").audio.volume);
		game.Do("walk stove", "wait 2");
		// Near the stove, the kitchen's own sound plays between 0.15 and 0.25.
		Assert.InRange(GameObject.Find("kitchen").audio.volume, 0.15f, 0.25f);
	}

	[Fact]
	public void LooksBlendFlickerAnimateAndLabel()
	{
		Game game = new Game(1);
		// The menu draws its version label, and the tutorial marker's height stays between 0.03
		// and 0.055.
		game.Do("wait 0.5");
		Assert.Contains("version 1.03", Game.Screen());
		Assert.InRange(GameObject.Find("tutorial_marker").transform.localScale.y, 0.03f, 0.055f);
		float turn = GameObject.Find("quality_marker").transform.eulerAngles.y;
		game.Do("wait 0.5");
		// The quality marker turns 20 to 30 degrees in half a second.
		Assert.InRange(GameObject.Find("quality_marker").transform.eulerAngles.y - turn, 20, 30);
		game.Do("click button_start", "wait 1");
		dynamic_shader_obj shade = Game.Get<dynamic_shader_obj>("Robit");
		// Outdoors the player's shader is back at state 0. The fire light's intensity lies within
		// 0.6 to 1, a TV channel moves its texture offset, and a label starting 'Y: ' is drawn.
		game.Do("walk doorstep_out", "wait 3");
		Assert.Equal(0, shade.current_state);
		Assert.InRange(Game.Get<Light>("fire_light").intensity, 0.6f, 1f);
		Assert.Contains("_MainTex offset", GameObject.Find("screen_channel_1").renderer.material.ToString());
		Assert.Contains(Game.Screen(), text => text.StartsWith("Y: "));
	}
}
