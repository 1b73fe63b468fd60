// Levels: builds level 0 (menu), 1 (house) and 2 (end screen) in code, as Unity loads their scenes (shared/scene.md).
using UnityEngine;

/// <summary>
/// Levels builds each level in code from plain GameObjects. Meshes, materials, sounds and textures
/// are all represented by named placeholders, and the game's own components are wired together
/// through their public fields.
/// </summary>
public static class Levels
{
	public static void Build(int level)
	{
		// Any level number other than 0, 1 or 2 builds nothing.
		if (level == 0) Menu();
		else if (level == 1) House();
		else if (level == 2) EndScreen();
	}

	// ---------------------------------------------------------------- level 0: the menu

	static void Menu()
	{
		// Pitched 35 degrees down from 4 up and 6 back; atan(4 / 6) is about 34 degrees, so it
		// looks close to the magazine at the origin.
		GameObject cam = Make("Main Camera", 0, 4, -6);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(35, 0, 0);
		cam.AddComponent<Camera>();

		GameObject mag = Make("magazine", 0, 0, 0);
		// A null clip gives a bare AudioSource; the controller's sounds come from audioClips
		// instead.
		Sound(mag, null);
		MM_MagazineController mm = mag.AddComponent<MM_MagazineController>();
		mm.audioClips = Clips("page forward", "page back", "beep");

		mm.magPages = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Pages stack downward from the top: page 0 at local y 0.04, page 3 at 0.01.
			GameObject page = Child(mag, "page_" + i, 0, 0.01f * (4 - i), 0);
			Paint(page, "magazine page " + i);
			Anim(page, "open", "close");
			page.AddComponent<MM_PageAnimator>().pOffset = 0.01f;
			mm.magPages[i] = page;
		}

		// The two arrows sit at x 0.9 and -0.9 near the near edge. At y 0.05 they are just above
		// the top page, and they carry solid boxes rather than triggers.
		GameObject forward = Child(mag, "arrow_forward", 0.9f, 0.05f, -0.8f);
		Paint(forward, "arrow forward");
		Box(forward, 0.2f, 0.05f, 0.2f, false);
		forward.AddComponent<MM_ForwardArrowClick>();
		GameObject back = Child(mag, "arrow_back", -0.9f, 0.05f, -0.8f);
		Paint(back, "arrow back");
		Box(back, 0.2f, 0.05f, 0.2f, false);
		back.AddComponent<MM_BackwardArrowClick>();
		mm.aButtons = new GameObject[] { forward, back };

		// The contents page (page 1): start, tutorial, settings (next page), credits (two pages on),
		// and the cover picture and the settings picture, which start the game and turn a page too.
		string[] names2 = { "button_start", "button_tutorial", "button_settings", "button_credits", "button_start_picture", "button_settings_picture" };
		// The start button and the start picture share index 0, and settings and the settings
		// picture share 2. Buttons are spaced 0.25 apart in x, from -0.6 to 0.65.
		float[] index2 = { 0, 1, 2, 3, 0, 2 };
		mm.page2Buttons = new GameObject[6];
		// Each button's index is passed as a float even though every value here is whole.
		for (int i = 0; i < 6; i++) mm.page2Buttons[i] = MenuButton(mag, names2[i], index2[i], -0.6f + 0.25f * i, 0.2f);

		// The settings page (page 2): quality 4-6, effects volume 7-11, music volume 12-16.
		string[] names3 = { "quality_low", "quality_medium", "quality_high", "sfx_0", "sfx_25", "sfx_50", "sfx_75", "sfx_100",
			"music_0", "music_25", "music_50", "music_75", "music_100" };
		mm.page3Buttons = new GameObject[13];
		// The index runs 4 + i, so quality_low gets 4 and music_100 gets 16, as the comment above
		// lists. The buttons step 0.1 in x, from -0.6 to 0.6.
		for (int i = 0; i < 13; i++) mm.page3Buttons[i] = MenuButton(mag, names3[i], 4 + i, -0.6f + 0.1f * i, -0.3f);

		string[] markers = { "quality_marker", "sfx_marker", "music_marker" };
		mm.page3Arrows = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// One marker per settings row, at x -0.5, 0 and 0.5.
			GameObject marker = Child(mag, markers[i], -0.5f + 0.5f * i, 0.06f, -0.6f);
			Paint(marker, markers[i].Replace('_', ' '));
			marker.AddComponent<MM_ArrowTurn>();
			mm.page3Arrows[i] = marker;
		}

		GameObject tut = Child(mag, "tutorial_marker", -0.35f, 0.06f, 0.2f);
		tut.transform.localScale = new Vector3(0.05f, 0.03f, 0.05f);
		Paint(tut, "tutorial marker");
		tut.AddComponent<MM_Pulser>();
		mm.toggleTutArrow = tut;

		Make("version", 0, 0, 0).AddComponent<VersionNumber>();
	}

	static GameObject MenuButton(GameObject mag, string name, float index, float x, float z)
	{
		// Every menu button sits one unit below the magazine's origin.
		GameObject b = Child(mag, name, x, -1, z);
		Paint(b, name.Replace('_', ' '));
		Box(b, 0.2f, 0.05f, 0.1f, false);
		MM_ButtonToggle toggle = b.AddComponent<MM_ButtonToggle>();
		toggle.mButIndex = index;
		toggle.mButOffset = 0.05f;
		return b;
	}

	// ---------------------------------------------------------------- level 1: the house
	// x runs east, z north; every trigger stands on the floor, 3 high. The house is x -20..8.4,
	// z -10..10, its door in the east wall at (10, 0). The robots' path runs along z = 0 from the
	// spawners (x 46) past the dirt spot at the yard gate, between the two sprinkler zones, through the
	// door to Rossum (x -10); the stations stand along the north and south walls, the garage is
	// north-east (z 16..24). Tutorial off: waves at 45 s and 75 s, the dirt dirty by about 90 s,
	// Rossum dead by about 120 s if no robot is stopped; tutorial on adds 315 s to the waves.

	static void House()
	{
		// One GUISkin object is shared by the player, messageSys and TDList.
		GUISkin skin = new GUISkin();

		// The player, its robot body, its tools and the stations' poses.
		GameObject player = Make("player", -4, 1, 3.5f);
		player.transform.rotation = Quaternion.Euler(0, 135, 0);
		CharacterController cc = player.AddComponent<CharacterController>();
		cc.radius = 0.5f;
		cc.height = 2;
		player_script_v1 ps = player.AddComponent<player_script_v1>();
		ps.newSkin = skin;
		ps.metal = 40;

		// Placed at the player's origin with no offset, so the body moves and turns with the
		// player.
		GameObject robit = Child(player, "Robit", 0, 0, 0);
		Paint(robit, "LX-27 robot butler");
		Anim(robit, "idle", "walking", "armchange", "plunging", "channel", "dusting", "poking", "stirring",
			"sweeping", "cheer", "attack1", "attack2", "attack3", "die", "pryopen", "pryopen2");
		robit.AddComponent<animator_player>();
		dynamic_shader_obj shade = robit.AddComponent<dynamic_shader_obj>();
		// Every shader array holds two entries, paired with the cubemaps in order: 0 with the
		// outdoor sky, 1 with the indoor room. Starting in state 1 matches the player starting
		// indoors, and the doorstep triggers below set presets 1 (in) and 0 (out).
		shade.current_state = 1;
		shade.next_state = 1;
		shade.rate = 0.5f;
		shade.spec = new Color[] { new Color(1, 1, 0.9f, 1), new Color(0.5f, 0.5f, 0.6f, 1) };
		shade.rimcolor = new Color[] { new Color(0.6f, 0.8f, 1, 1), new Color(1, 0.8f, 0.5f, 1) };
		shade.rimintensity = new float[] { 0.8f, 0.3f };
		shade.envmapint = new float[] { 1, 0.4f };
		shade.Ambientcol = new Color[] { new Color(0.8f, 0.9f, 1, 1), new Color(1, 0.9f, 0.7f, 1) };
		shade.Ambientint = new float[] { 1, 0.6f };
		Cubemap sky = new Cubemap();
		sky.name = "outdoor sky";
		Cubemap room = new Cubemap();
		room.name = "indoor room";
		shade.cubemap = new Cubemap[] { sky, room };

		string[] tools = { "spoon", "duster", "poker", "plunger", "remote" };
		ps.tools = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			ps.tools[i] = Child(player, tools[i], 0.4f, 0.2f, 0.3f);
			Paint(ps.tools[i], tools[i]);
			// All five tools share one offset; only the spoon, index 0, starts active.
			ps.tools[i].active = i == 0;
		}
		ps.sprinkler_grid = Child(player, "sprinkler_grid", 0, -0.9f, 1.5f);
		Paint(ps.sprinkler_grid, "sprinkler placement grid");
		ps.sprinkler_grid.active = false;
		// Unlike the tools, the rotate helper is a separate object, not a child of the player.
		ps.rotate_to = Make("rotate_helper", 0, 1, 0).transform;
		// One pose beside each station, facing it, inside its trigger; no two face the same way.
		ps.tween_locations = new Transform[] {
			Pose("pose_stove", -13, 7, 270), Pose("pose_table", -4, 6, 0), Pose("pose_fireplace", 3, 7, 90),
			Pose("pose_toilet", -14, -6, 180), Pose("pose_tv", -4, -7, 225) };

		// The camera rig follows the player; its camera glides between the inside and outside views.
		GameObject rig = Make("camera_rig", -28, -3, 33);
		rig.AddComponent<player_follow>().player = player.transform;
		// With the rig unrotated, the camera's world position is (-28 + 14, -3 + 19, 33 - 18) =
		// (-14, 16, 15).
		GameObject cam = Child(rig, "Main Camera", 14, 19, -18);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(45, 140, 0);
		cam.AddComponent<Camera>().fieldOfView = 40;
		cam.AddComponent<camera_move>();
		Sound(cam, "ending alarm");
		cam.AddComponent<NoiseEffect>();
		cam.AddComponent<VortexEffect>();
		cam.AddComponent<Fisheye>();
		cam.AddComponent<Vignetting>();
		ENDINGEFFECT ending = cam.AddComponent<ENDINGEFFECT>();
		// Like every emitter made by Particles, this one starts with emit off.
		ending.canNot = Particles(cam, "ending_particles");

		// The house, its doorway and the triggers on either side of the door.
		Trigger("house", -5.8f, 0, 28.4f, 20).AddComponent<house_trigger>();
		// doorstep_in spans x 7..8.2, just inside the house edge; doorstep_out spans 11.7..12.7,
		// outside the door.
		Trigger("doorstep_in", 7.6f, 0, 1.2f, 4).AddComponent<shader_trigger>().preset = 1;
		Trigger("doorstep_out", 12.2f, 0, 1, 4).AddComponent<shader_trigger>().preset = 0;

		GameObject door = Make("door", 10, 1, 0);
		// The two halves sit 0.75 either side of the door's centre along z.
		GameObject halfA = Child(door, "door_half_A", 0, 0, 0.75f);
		Paint(halfA, "door half A");
		GameObject halfB = Child(door, "door_half_B", 0, 0, -0.75f);
		Paint(halfB, "door half B");
		// The door trigger spans x 8.5..11.5 and z -2..2. It and the door hold references to each
		// other.
		GameObject doorTrigger = Trigger("triggerZoneUp", 10, 0, 3, 4);
		doorTrigger.AddComponent<door_trigger_0>().door = door.transform;
		door_0 d = door.AddComponent<door_0>();
		d.dA = halfA.transform;
		d.dB = halfB.transform;
		d.trigger = doorTrigger;

		// The HUD, the assistant and the stats.
		GameObject messages = Make("messageSys", 0, 0, 0);
		messages.AddComponent<notify_sys_0>().newSkin = skin;
		to_do_3 todo = Make("TDList", 0, 0, 0).AddComponent<to_do_3>();
		todo.newSkin = skin;
		todo.message_sys = messages;
		// The label order none, wavy, impact, omni puts the three sprinklers at 1..3, the same
		// numbers as the purchase zone IDs.
		todo.sprinkler_labels = Textures("no sprinkler", "wavy sprinkler", "impact sprinkler", "omni sprinkler");
		// Each station gets three images, numbered 0 to 2 in their names.
		todo.kitchen_images = Textures("kitchen 0 blue", "kitchen 1 yellow", "kitchen 2 red");
		todo.Diningroom_images = Textures("dining 0 blue", "dining 1 yellow", "dining 2 red");
		todo.fireplace_images = Textures("fireplace 0 blue", "fireplace 1 yellow", "fireplace 2 red");
		todo.toilet_images = Textures("toilet 0 blue", "toilet 1 yellow", "toilet 2 red");
		todo.bedroom_images = Textures("bedroom tv 0 blue", "bedroom tv 1 yellow", "bedroom tv 2 red");
		todo.rossum_blue = Textures("rossum face 0", "rossum face 1", "rossum face 2", "rossum face 3", "rossum face 4", "rossum face 5");
		todo.talltalkbox = Tex("tall talk box", 400, 110);
		todo.widetalkbox = Tex("wide talk box", 600, 80);
		todo.score_box = Tex("score box", 320, 100);
		todo.pause_image = Tex("pause image", 256, 128);
		todo.sprinkler_message_wait_time = 120;
		GameObject keeper = Make("scorekeeper", 0, 0, 0);
		keeper.AddComponent<scorekeeper>();
		// The ending effect on the camera is given the same scorekeeper object.
		ending.scoreKeep = keeper;

		// Sound: effects by kind, and four music layers that the robots' depth turns up.
		Effects("sfx_Attacks", "attack bonk", "attack poke", "attack whack", "attack plunge", "robot breaks apart");
		Effects("sfx_Chores", "tv channel click", "dusting swish", "plunger squelch", "pot stirring", "fire poking");
		Effects("sfx_Interface", "message beep", "chore done chime");
		Make("sfxManager", 0, 0, 0).AddComponent<sfxManager>();
		// Four child tracks, each with its own AudioSource, and a volume array with one entry per
		// track in the same order.
		GameObject music = Make("NEWMUSICSYSTEM", 0, 0, 0);
		newMusicManager nm = music.AddComponent<newMusicManager>();
		nm.mTrack1 = Track(music, "music_track_1", "music layer 1 calm");
		nm.mTrack2 = Track(music, "music_track_2", "music layer 2 fence");
		nm.mTrack3 = Track(music, "music_track_3", "music layer 3 yard");
		nm.mTrack4 = Track(music, "music_track_4", "music layer 4 house");
		nm.mTVolume = new float[] { 0.8f, 0.7f, 0.7f, 0.7f };

		// The stations (tutorial timings staggered 10 s to 90 s), each a 3 x 3 trigger.
		GameObject stove = Trigger("stove", -14, 7, 3, 3);
		stove_zone_activate sz = stove.AddComponent<stove_zone_activate>();
		sz.ID = 1;
		sz.wait_time = 10;
		sz.prop_pot = Child(stove, "pot", 0, 0.5f, 0);
		Paint(sz.prop_pot, "cooking pot");
		sz.prop_pot.AddComponent<PotJitter>();
		sz.state_0 = Particles(stove, "pot_simmer");
		sz.state_1 = Particles(stove, "pot_boiling_over");
		sz.state_2 = Particles(stove, "stove_fire");
		// The kitchen trigger, 8 by 5, surrounds the 3 by 3 stove trigger at the same centre and
		// carries the boiling sound.
		GameObject kitchen = Trigger("kitchen", -14, 7, 8, 5);
		Sound(kitchen, "boiling water");
		kitchen.AddComponent<sfxBoilingWater>();

		Diningroom_zone_activate dz = Trigger("diningroom", -4, 7, 3, 3).AddComponent<Diningroom_zone_activate>();
		dz.ID = 2;
		dz.wait_time = 30;
		// The dining room sets only state_1 and state_2, with no state_0.
		dz.state_1 = Particles(dz.gameObject, "hutch_dust");
		dz.state_2 = Particles(dz.gameObject, "hutch_dust_cloud");

		fireplace_zone_activate fz = Trigger("fireplace", 4, 7, 3, 3).AddComponent<fireplace_zone_activate>();
		fz.ID = 3;
		fz.wait_time = 50;
		fz.fp_light = Child(fz.gameObject, "fire_light", 0, 1, 0.5f);
		fz.fp_light.AddComponent<Light>().intensity = 0.6f;
		LightFlicker flicker = fz.fp_light.AddComponent<LightFlicker>();
		flicker.minpower = 0.6f;
		flicker.multiplier = 0.4f;
		flicker.duration = 0.1f;
		fz.state_0 = Particles(fz.gameObject, "fire_flames");
		fz.state_1 = Particles(fz.gameObject, "fire_smoke");
		fz.state_2 = Particles(fz.gameObject, "fire_smoke_heavy");

		GameObject toilet = Trigger("toilet", -14, -7, 3, 3);
		toilet_zone_activate tz = toilet.AddComponent<toilet_zone_activate>();
		tz.ID = 4;
		tz.wait_time = 70;
		tz.plunging = Particles(toilet, "toilet_plunging");
		tz.state_1 = Particles(toilet, "toilet_gurgle");
		tz.state_2 = Particles(toilet, "toilet_flood");
		// The player is given the toilet zone directly, the only station it references.
		ps.toilet_zone = toilet;

		tv_zone_activate vz = Trigger("tv", -4, -7, 3, 3).AddComponent<tv_zone_activate>();
		vz.ID = 5;
		vz.wait_time = 90;
		// The set stands at (-6.5, -9.5) by the south wall, outside the tv trigger's x -5.5..-2.5
		// and z -8.5..-5.5.
		GameObject set = Make("tv_set", -6.5f, 1, -9.5f);
		Paint(set, "tv set");
		vz.tv_location = set.transform;
		vz.screens = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Screen 0 is the broken static and 1 to 4 are animated channels; only channel 1
			// starts active.
			vz.screens[i] = Child(set, i == 0 ? "screen_broken" : "screen_channel_" + i, 0, 0.5f, 0.1f);
			Paint(vz.screens[i], i == 0 ? "tv static" : "tv channel " + i);
			if (i > 0) vz.screens[i].AddComponent<AnimatedTextureUV>();
			vz.screens[i].active = i == 1;
		}

		// The yard trigger sits at (36, -16), outside the house, with ID 6, after the five
		// stations.
		Trigger("yard", 36, -16, 6, 6).AddComponent<yard_activate>().ID = 6;

		// The garage: three purchase zones inside an exit zone, and the vendor with its arrows.
		GameObject vendorObject = Make("sprinkler_vendor", 20, 1, 23);
		sprinkler_vendor vendor = vendorObject.AddComponent<sprinkler_vendor>();
		// Arrow offsets of -4, 0 and 4 put the arrows at world x 16, 20 and 24, the same x values
		// as the three purchase zones below.
		vendor.arrow1 = Arrow(vendorObject, "arrow_wavy", -4);
		vendor.arrow2 = Arrow(vendorObject, "arrow_impact", 0);
		vendor.arrow3 = Arrow(vendorObject, "arrow_omni", 4);
		Buy("buy_wavy", 16, 1, vendorObject);
		Buy("buy_impact", 20, 2, vendorObject);
		Buy("buy_omni", 24, 3, vendorObject);
		// 14 by 8 at (20, 20), the garage spans x 13..27 and z 16..24, enclosing all three
		// 2.5-square purchase zones.
		Trigger("garage", 20, 20, 14, 8).AddComponent<exit_zone>().vendor = vendorObject;

		// The sprinklers (prefabs), and the two zones beside the path where they can stand.
		GameObject wavy = Sprinkler("wavy_sprinkler", 3, 2);
		Child(wavy, "wavy_arm", 0, 0.5f, 0).AddComponent<WaSprinkerturn>();
		GameObject spray = Child(wavy, "wavy_spray", 0, 1, 0);
		Paint(spray, "wavy water");
		spray.AddComponent<WaSprinkermovezone>();
		Sound(wavy, "sprinkler hiss");
		wavy.AddComponent<sfxSprinkler>();
		GameObject impact = Sprinkler("impact_sprinkler", 4, 2);
		Child(impact, "impact_head", 0, 0.5f, 0).AddComponent<ClSprinkerturn>();
		GameObject omni = Sprinkler("omni_sprinkler", 5, 2);
		GameObject water = Child(omni, "omni_water", 0, 0.5f, 0);
		Paint(water, "omni water");
		UVSmoothAnimate uv = water.AddComponent<UVSmoothAnimate>();
		uv.u = true;
		uv.v = true;
		// The three sprinklers are registered as prefabs only after their children and components
		// are added.
		Engine.Prefab(wavy);
		Engine.Prefab(impact);
		Engine.Prefab(omni);
		// Zone A is 3 north of the path at x 25.5 and zone B is 3 south at x 17. Each holds four
		// hidden previews, two of them for the impact sprinkler.
		SprinklerSpot("sprinkler_zone_A", 25.5f, 3, "A", wavy, impact, omni);
		SprinklerSpot("sprinkler_zone_B", 17, -3, "B", wavy, impact, omni);

		// The path, with what the robots set off along it.
		Transform[] path = { Mark("waypoint_gate", 38), Mark("waypoint_yard", 24), Mark("waypoint_door", 10),
			Mark("waypoint_hall", 2), Mark("waypoint_rossum", -10) };
		Transform doorTarget = Mark("door_target", 11.2f);
		// Yaw 270 faces -x, toward the door at x 10 from just outside it.
		doorTarget.rotation = Quaternion.Euler(0, 270, 0);
		// Heading west, robots meet these in order: fence_sensor (message 7, spanning z -10..10),
		// dirt, music zone 1, yard_sensor (8), music zone 2, house_sensor (9), music zone 3.
		Trigger("fence_sensor", 42, 0, 2, 20).AddComponent<FireMessageOnce>().messageIndex = 7;
		GameObject dirt = Trigger("dirt_spot", 40, 0, 1.5f, 6);
		dirt.AddComponent<DirtScript>();
		Particles(dirt, "DIRTFX");
		Trigger("music_zone_1", 36.5f, 0, 1, 6).AddComponent<newMusicZone>().zoneType = 1;
		Trigger("yard_sensor", 34.5f, 0, 1, 6).AddComponent<FireMessageOnce>().messageIndex = 8;
		Trigger("music_zone_2", 32.5f, 0, 1, 6).AddComponent<newMusicZone>().zoneType = 2;
		Trigger("house_sensor", 1.5f, 0, 1, 4).AddComponent<FireMessageOnce>().messageIndex = 9;
		Trigger("music_zone_3", -1.5f, 0, 1, 4).AddComponent<newMusicZone>().zoneType = 3;

		GameObject rossum = Trigger("rossum", -10, 0, 5, 5);
		Paint(rossum, "R.O.S.S.U.M. console");
		rossum_attack_zone rz = rossum.AddComponent<rossum_attack_zone>();
		// Damage 1 with d_rate 5 is passed to the attack zone as set.
		rz.damage = 1;
		rz.d_rate = 5;
		rz.damage_emmiter = Particles(rossum, "rossum_sparks");
		rz.death_emitter = Particles(rossum, "rossum_smoke");
		// The label floats 2.5 above Rossum's centre.
		Make("debug_label", -10, 2.5f, 0).AddComponent<label>();

		// The robots (prefabs), the metal they drop, and the spawners at the yard's edge.
		GameObject metal = Make("metal", 0, 1.1f, 0);
		Paint(metal, "scrap metal");
		// The trigger sphere of radius 0.6 is the pickup range; the metal is built at x 0 and only
		// its prefab is handed to the robots.
		SphereCollider pickup = metal.AddComponent<SphereCollider>();
		pickup.radius = 0.6f;
		pickup.isTrigger = true;
		metal.AddComponent<metal_pickup>();
		Engine.Prefab(metal);
		// Health and points per type: bot 100 and 10, botStetson 150 and 15, botGranny 60 and 20.
		GameObject bot = Robot("bot", 100, 10, path, doorTarget, metal.transform);
		GameObject stetson = Robot("botStetson", 150, 15, path, doorTarget, metal.transform);
		GameObject granny = Robot("botGranny", 60, 20, path, doorTarget, metal.transform);

		MasterSpawner ms = Make("MasterSpawner", 46, 1.1f, 0).AddComponent<MasterSpawner>();
		// The spawners stand at x 46, spread 6 apart in z across the path.
		ms.SpawnerA = Spawner("spawner_A", -6, bot, stetson, granny);
		ms.SpawnerB = Spawner("spawner_B", 0, bot, stetson, granny);
		ms.SpawnerC = Spawner("spawner_C", 6, bot, stetson, granny);
		// Three phases; the last lasts far past any play.
		ms.painLengthInWaves = new int[] { 2, 3, 1000 };
		// The phase arrays run in parallel, one entry per phase. Phase 0 has 2 waves 30 s apart
		// from A and B, phase 1 adds C for 3 waves, and phase 2 has waves every 25 s.
		ms.painWaveSeperation = new int[] { 30, 30, 25 };
		ms.painIsSpawnA = new bool[] { true, true, true };
		ms.painIsSpawnB = new bool[] { true, true, true };
		ms.painIsSpawnC = new bool[] { false, true, true };
		ms.numBots0 = new int[] { 1, 2, 2 };
		ms.numBots1 = new int[] { 1, 1, 2 };
		ms.numBots2 = new int[] { 1, 1, 1 };
		ms.botSpeed0 = new float[] { 2, 2.5f, 3 };
		ms.botSpeed1 = new float[] { 1.5f, 2, 2.5f };
		ms.botSpeed2 = new float[] { 1.2f, 1.5f, 2 };
		ms.botTimeApart = new float[] { 4, 2, 1.5f };
	}

	static Transform Pose(string name, float x, float z, float yaw)
	{
		GameObject pose = Make(name, x, 1, z);
		pose.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return pose.transform;
	}

	static Transform Mark(string name, float x)
	{
		// Every mark lies on the path line z 0 at height 1.1.
		return Make(name, x, 1.1f, 0).transform;
	}

	static void Effects(string name, params string[] clips)
	{
		GameObject go = Make(name, 0, 0, 0);
		Sound(go, null);
		sfxActions sfx = go.AddComponent<sfxActions>();
		sfx.audioClips = Clips(clips);
		// One volume per clip, all 0.8, kept the same length as audioClips.
		sfx.localVolume = new float[clips.Length];
		for (int i = 0; i < clips.Length; i++) sfx.localVolume[i] = 0.8f;
	}

	static GameObject Track(GameObject music, string name, string clip)
	{
		GameObject track = Child(music, name, 0, 0, 0);
		Sound(track, clip);
		return track;
	}

	static GameObject Arrow(GameObject vendor, string name, float x)
	{
		GameObject arrow = Child(vendor, name, x, 2, -1.5f);
		Paint(arrow, name.Replace('_', ' '));
		// Arrows start hidden, 2 up and 1.5 toward -z from the vendor.
		arrow.active = false;
		return arrow;
	}

	static void Buy(string name, float x, int zone, GameObject vendor)
	{
		// Every purchase zone is a 2.5 square centred at z 20.
		sprinkler_purchase_zone buy = Trigger(name, x, 20, 2.5f, 2.5f).AddComponent<sprinkler_purchase_zone>();
		buy.vendor = vendor;
		buy.zone_ID = zone;
	}

	static GameObject Sprinkler(string name, int damage, float rate)
	{
		GameObject s = Make(name, 0, 1, 0);
		Paint(s, name.Replace('_', ' '));
		SphereCollider reach = s.AddComponent<SphereCollider>();
		// The reach sphere has radius 4 and is a trigger, so it detects without blocking.
		reach.radius = 4;
		reach.isTrigger = true;
		sprinkler_0 pulse = s.AddComponent<sprinkler_0>();
		pulse.damage = damage;
		pulse.d_rate = rate;
		return s;
	}

	static void SprinklerSpot(string name, float x, float z, string tag, GameObject wavy, GameObject impact, GameObject omni)
	{
		GameObject zone = Trigger(name, x, z, 2, 2);
		SprinklerZone s = zone.AddComponent<SprinklerZone>();
		s.wavy = Preview(zone, "wavy_preview_" + tag);
		// Impact names have the tag after the digit, as in "impact_preview_1A".
		s.impact1 = Preview(zone, "impact_preview_1" + tag);
		s.impact2 = Preview(zone, "impact_preview_2" + tag);
		s.omni = Preview(zone, "omni_preview_" + tag);
		s.wavy_prefab = wavy;
		s.impact_prefab = impact;
		s.omni_prefab = omni;
	}

	static GameObject Preview(GameObject zone, string name)
	{
		GameObject preview = Child(zone, name, 0, 0, 0);
		Paint(preview, name.Replace('_', ' '));
		preview.active = false;
		return preview;
	}

	static GameObject Robot(string name, float health, int points, Transform[] path, Transform doorTarget, Transform metal)
	{
		GameObject bot = Make(name, 0, 1.1f, 0);
		// Every robot gets the tag "FBOT" and a solid 1 x 2 x 1 box.
		bot.tag = "FBOT";
		Box(bot, 1, 2, 1, false);
		frenemy_AI_2 ai = bot.AddComponent<frenemy_AI_2>();
		// The script holds the robot at y 1.1 itself; there is no floor for gravity to stop at.
		bot.GetComponent<Rigidbody>().useGravity = false;
		GameObject robit = Child(bot, "Robit", 0, 0, 0);
		// Each robot's material name is its prefab name followed by " LX-11".
		Paint(robit, name + " LX-11");
		Anim(robit, "idle", "walking", "cheer", "attack1", "attack2", "attack3", "die", "pryopen", "pryopen2");
		robit.AddComponent<animator_frenemy>();
		ai.damage_particles = Particles(bot, "sparks");
		ai.death_particles = Particles(bot, "explosion");
		ai.metal_drop = metal;
		ai.target_array = path;
		ai.door_target = doorTarget;
		ai.whichdoor = 1;
		ai.moving = true;
		ai.maxhealth = health;
		// Every robot starts at full health.
		ai.health = health;
		ai.point_value = points;
		return Engine.Prefab(bot);
	}

	static GameObject Spawner(string name, float z, GameObject bot, GameObject stetson, GameObject granny)
	{
		GameObject go = Make(name, 46, 1.1f, z);
		// Yaw 270 faces -x, down the path toward the house.
		go.transform.rotation = Quaternion.Euler(0, 270, 0);
		f_controller_1 f = go.AddComponent<f_controller_1>();
		f.bot = bot.transform;
		f.botStetson = stetson.transform;
		f.botGranny = granny.transform;
		return go;
	}

	// ---------------------------------------------------------------- level 2: the end screen

	static void EndScreen()
	{
		GameObject cam = Make("Main Camera", 0, 1, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Vignetting>();
		cam.AddComponent<EndCameraFx>();

		GameObject console = Make("console", 0, 0, 0);
		EndConsoleController ec = console.AddComponent<EndConsoleController>();
		ec.guiLines = new GameObject[10];
		ec.cLine = new string[10];
		for (int i = 0; i < 10; i++)
		{
			// Ten lines at local x 0.05, with y stepping 0.08 down from 0.95 to 0.23.
			ec.guiLines[i] = Child(console, "console_line_" + i, 0.05f, 0.95f - 0.08f * i, 0);
			ec.guiLines[i].AddComponent<GUIText>();
			ec.guiLines[i].AddComponent<TextConsoleController>();
			ec.cLine[i] = i < 9 ? ">> console line " + i : ">> stats";
		}
	}

	// ---------------------------------------------------------------- helpers

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// World position with default rotation; used for top-level objects.
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so the given coordinates are relative to the
		// parent; the identity local rotation makes the child turn with it.
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	// A trigger standing on the floor (y 0 to 3), sx wide in x and sz deep in z.
	static GameObject Trigger(string name, float x, float z, float sx, float sz)
	{
		GameObject go = Make(name, x, 1, z);
		// Made at y 1 with a 3-high box centred 0.5 above that, the box spans y 1 + 0.5 ± 1.5,
		// which is 0..3.
		Box(go, sx, 3, sz, true).center = new Vector3(0, 0.5f, 0);
		return go;
	}

	static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Particles(GameObject parent, string name)
	{
		GameObject go = Child(parent, name, 0, 1, 0);
		// Every emitter starts with emit off, one unit above its parent.
		go.AddComponent<ParticleEmitter>().emit = false;
		return go;
	}

	static void Paint(GameObject go, string material)
	{
		// The material's name stands in for the object's look.
		go.AddComponent<Renderer>().material = new Material(material);
	}

	static void Anim(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		// Each name gets its own empty AnimationClip.
		foreach (string clip in clips) animation.AddClip(new AnimationClip(), clip);
	}

	static void Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// A null clip leaves the source without one.
		if (clip != null) source.clip = new AudioClip(clip);
	}

	static AudioClip[] Clips(params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) clips[i] = new AudioClip(names[i]);
		return clips;
	}

	static Texture2D Tex(string name, int width, int height)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	static Texture2D[] Textures(params string[] names)
	{
		Texture2D[] textures = new Texture2D[names.Length];
		// Every list texture is 80 by 50.
		for (int i = 0; i < names.Length; i++) textures[i] = Tex(names[i], 80, 50);
		return textures;
	}
}
