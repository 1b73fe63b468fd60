// The rules and branches the jobs rest on, related cases grouped.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void APurchaseNeedsEnoughMetalAndEmptyHands()
	{
		Game game = Game.House(1);
		// With 10 metal the purchase fails and nothing changes. With 100 it succeeds and costs 20,
		// leaving 80.
		Game.Player.metal = 10;
		game.Do("walk buy_wavy", "press space");
		Assert.Equal(0, Game.Player.player_carry);
		Assert.Equal(10, Game.Player.metal);
		Game.Player.metal = 100;
		game.Do("press space");
		Assert.Equal(1, Game.Player.player_carry);
		Assert.Equal(80, Game.Player.metal);
		// With a sprinkler already in hand, the omni stand shows its arrow but neither sells nor
		// charges.
		game.Do("walk buy_omni", "press space");
		Assert.True(GameObject.Find("arrow_omni").activeInHierarchy);
		Assert.Equal(1, Game.Player.player_carry);
		Assert.Equal(80, Game.Player.metal);
	}

	[Fact]
	public void AFixTakesSixPressesInOneVisitAndCountsItsOwnKind()
	{
		Game game = Game.House(1);
		toilet_zone_activate toilet = Game.Get<toilet_zone_activate>("toilet");
		// With the tutorial on, the toilet has broken by 71 s. Five presses start the plunging
		// effect but do not fix it.
		game.Do("wait 71", "walk toilet", "press space 5");
		Assert.True(GameObject.Find("toilet_plunging").particleEmitter.emit);
		Assert.NotEqual(0, toilet.ZoneState);
		// Leaving for rotate_helper and coming back starts the count again. So five more presses
		// still leave it broken, and the sixth press of this visit fixes it.
		game.Do("walk rotate_helper", "walk toilet", "press space 5");
		Assert.NotEqual(0, toilet.ZoneState);
		game.Do("press space");
		Assert.Equal(0, toilet.ZoneState);
		// Only the toilet counter rises, not the fireplace's.
		Assert.Equal(1, scorekeeper.st_total_toilet);
		Assert.Equal(0, scorekeeper.st_total_fireplace);

		tv_zone_activate tv = Game.Get<tv_zone_activate>("tv");
		// 20 s later the TV is broken. Six presses and 1.2 s fix it, count a TV job rather than
		// dusting, and switch it to channel 2.
		game.Do("wait 20");
		Assert.True(GameObject.Find("screen_broken").activeInHierarchy);
		game.Do("walk tv", "press space 6", "wait 1.2");
		Assert.Equal(1, scorekeeper.st_total_TV);
		Assert.Equal(0, scorekeeper.st_total_dusting);
		Assert.Equal(2, tv.curr_screen_num);
		Assert.True(GameObject.Find("screen_channel_2").activeInHierarchy);
		Assert.Null(GameObject.Find("screen_broken"));
	}

	[Fact]
	public void ARobotPassingThroughAStationLeavesThePlayersVisitAsItWas()
	{
		Game game = Game.House(1);
		Diningroom_zone_activate table = Game.Get<Diningroom_zone_activate>("diningroom");
		game.Do("wait 30.5", "walk diningroom", "press space 3");
		// Three presses into the table's fix, a robot from spawner_A's prefab appears on the
		// table. After 3 s the player is still in range, and three more presses finish the six,
		// with one dusting counted.
		Object.Instantiate(Game.Get<f_controller_1>("spawner_A").bot, table.transform.position, Quaternion.identity);
		game.Do("wait 3");
		Assert.True(table.inrange);
		game.Do("press space 3");
		Assert.Equal(0, table.ZoneState);
		Assert.Equal(1, scorekeeper.st_total_dusting);
	}

	[Fact]
	public void ARobotAtZeroHealthTakesNoMoreHitsAndItsMetalVanishes()
	{
		Game game = Game.House(0);
		Assert.True(game.WaitFor(() => GameObject.FindGameObjectsWithTag("FBOT").Length > 0, 60));
		GameObject bot = GameObject.FindGameObjectsWithTag("FBOT")[0];
		frenemy_AI_2 ai = bot.GetComponent<frenemy_AI_2>();
		// A hit of a quarter of maxhealth sets the sparks to emit 5. A hit of the remaining health
		// kills the bot, and a further 50 changes nothing.
		bot.SendMessage("damage", (int)(ai.maxhealth / 4));
		Assert.Equal(5f, bot.transform.Find("sparks").particleEmitter.minEmission, 3);
		bot.SendMessage("damage", (int)ai.health);
		float health = ai.health;
		bot.SendMessage("damage", 50);
		Assert.Equal(health, ai.health);
		// Metal drops within 0.7 s and vanishes 30 s later, give or take 0.1 s.
		Assert.True(game.WaitFor(() => GameObject.Find("metal(Clone)") != null, 0.7f));
		Assert.Equal(1, scorekeeper.st_bots_destroyed);
		float dropped = Time.time;
		Assert.True(game.WaitFor(() => GameObject.Find("metal(Clone)") == null, 31));
		Assert.InRange(Time.time - dropped, 29.9f, 30.1f);
	}

	[Fact]
	public void TheDoorStaysShutWhileLocked()
	{
		Game game = Game.House(1);
		door_0 door = Game.Get<door_0>("door");
		game.Do("walk triggerZoneUp", "wait 1");
		// With the tutorial on, the trigger is blocked and the door stays at 0. After the 234 s
		// lock it opens.
		Assert.True(Game.Get<door_trigger_0>("triggerZoneUp").blocked);
		Assert.Equal(0f, door.door_position);
		game.Do("walk pose_table", "wait 234", "walk triggerZoneUp", "wait 1");
		Assert.True(door.door_position >= 1);
	}

	[Fact]
	public void TheSpawnerRunsEachPhaseThenStaysOnTheLast()
	{
		Game game = Game.House(0);
		MasterSpawner spawner = Game.Get<MasterSpawner>("MasterSpawner");
		// The spawner gets zero delay and three one-wave phases one second apart. Within 4 s
		// painIndex reaches 2, the last index, and stays there with that phase's count spent, and
		// no exception is printed.
		spawner.timeTilWave = 0;
		spawner.painLengthInWaves = new int[] { 1, 1, 1 };
		spawner.painWaveSeperation = new int[] { 1, 1, 1 };
		game.Do("wait 4");
		Assert.Equal(2, spawner.painIndex);
		Assert.Equal(0, spawner.painLengthInWaves[2]);
		Assert.DoesNotContain(game.printed, line => line.Contains("Exception"));
	}

	[Fact]
	public void RossumsLastWarningPlaysOnceAndEnds()
	{
		Game game = Game.House(0);
		game.Do("wait 6");
		// Health 19 brings up the final warning within 1 s, and 8 s later it is gone.
		Game.Get<rossum_attack_zone>("rossum").health = 19;
		game.Do("wait 1");
		Assert.Contains(">>YOU CANNOT WIN", Game.Screen());
		game.Do("wait 8");
		Assert.DoesNotContain(">>YOU CANNOT WIN", Game.Screen());
	}

	[Fact]
	public void TheMusicLayersFollowTheDeepestZoneWithRobots()
	{
		Game game = Game.House(1);
		// A robot in zone 2 brings in tracks 2 and 3 but not 4.
		newMusicManager.numBotsZone2 = 1;
		game.Do("wait 0.1");
		Assert.True(GameObject.Find("music_track_2").audio.volume > 0);
		Assert.True(GameObject.Find("music_track_3").audio.volume > 0);
		Assert.Equal(0f, GameObject.Find("music_track_4").audio.volume);
		// A negative zone 2 count is set back to 0. A robot in zone 3 brings in track 4, with
		// track 2 still up.
		newMusicManager.numBotsZone2 = -1;
		newMusicManager.numBotsZone3 = 1;
		game.Do("wait 0.1");
		Assert.Equal(0, newMusicManager.numBotsZone2);
		Assert.True(GameObject.Find("music_track_2").audio.volume > 0);
		Assert.True(GameObject.Find("music_track_4").audio.volume > 0);
		// With no robots left, track 2 drops to 0 and track 1 plays.
		newMusicManager.numBotsZone3 = 0;
		game.Do("wait 0.1");
		Assert.Equal(0f, GameObject.Find("music_track_2").audio.volume);
		Assert.True(GameObject.Find("music_track_1").audio.volume > 0);
	}

	[Fact]
	public void AnAttackPlaysTheAnimationChosenAndOnlyWithinThreeUnits()
	{
		Game game = Game.House(0);
		Assert.True(game.WaitFor(() => GameObject.FindGameObjectsWithTag("FBOT").Length > 0, 60));
		game.Do("walk " + GameObject.FindGameObjectsWithTag("FBOT")[0].name);
		GameObject bot = Game.Player.attack_target;
		frenemy_AI_2 ai = bot.GetComponent<frenemy_AI_2>();
		// Health is set so high that the bot cannot die during the twenty attacks.
		ai.health = ai.maxhealth = 100000;
		Animation robit = GameObject.Find("Robit").animation;
		HashSet<string> played = new HashSet<string>();
		// The turn toward the robot fades into "armchange" when it starts, so not every attack shows.
		for (int i = 0; i < 20; i++)
		{
			game.Do("walk " + bot.name, "press space");
			if (robit.playing != "armchange") played.Add(robit.playing);
			game.Do("wait 0.5");
		}
		// Every animation seen is one of the three attacks, and more than one of them turns up.
		Assert.Subset(new HashSet<string> { "attack1", "attack2", "attack3" }, played);
		Assert.True(played.Count > 1);

		float health = ai.health;
		Assert.True(health < 100000);
		// From the table, beyond the three units, a press does no damage.
		game.Do("walk pose_table", "press space", "wait 0.6");
		Assert.Equal(health, ai.health);
	}

	[Fact]
	public void WithoutTheTutorialNoChoreLessonPlays()
	{
		Game game = Game.House(0);
		stove_zone_activate stove = Game.Get<stove_zone_activate>("stove");
		// Without the tutorial the stove still breaks within 92 s, yet 1 s later the yellow-pot
		// lesson is not the current message.
		Assert.True(game.WaitFor(() => stove.ZoneState == 1, 92));
		game.Do("wait 1");
		Assert.NotEqual("The light beside the pot icon has turned yellow!", Game.Get<notify_sys_0>("messageSys").active_arr[0]);
	}
}
