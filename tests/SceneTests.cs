/*
 * Plays scene 1 through Scene's text commands (frames, hit, touch, click, slider, key) and checks
 * UI text, shown objects, statics and stored preferences after each step. Start loads a level with
 * a ship and runs one frame, and Win builds on it by destroying every enemy and landing. Objects
 * are looked up by name on each use rather than kept across a Start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// What the game does in scene 1, driven through the start's own scene and commands.
/// </summary>
public class SceneTests : Play {
	/// <summary>
	/// Landing zone per level: Win touches newland plus zones[level], so level 0 lands on newland0
	/// and level 6 on newland1.
	/// </summary>
	static readonly int[] zones = { 0, 1, 1, 2, 3, 1, 1, 1, 3, 1 };

	static OtherScripts Other { get { return Get<OtherScripts>("OtherController"); } }

	static string Start (int level, int ship = 0) {
		Scene.Play(level, ship);
		return Do("frames 1");
	}

	/// <summary>
	/// Hits every enemy down, a frame apart, waits for the escorted plane and lands slowly.
	/// </summary>
	static string Win (int level) {
		Start(level);
		// Gives one kill per frame. levelenemycount is read after Start, so it matches the loaded
		// level, for example 3 for level 2.
		for (int i = 1; i <= Other.levelenemycount; i++)
			Do("hit enemy" + i + " 100", "frames 1");
		return Do("frames 450", "touch newland" + zones[level], "frames 1");
	}

	[Fact]
	public void LevelStartSetsUpTheChosenLevel () {
		int[] targets = { 2, 3, 3, 3, 4, 3, 4, 5, 6, 8 };
		int[] skies = { 0, 0, 1, 2, 2, 2, 3, 0, 2, 3 };
		for (int level = 0; level < 10; level++) {
			// Stale values are planted first, so the asserts below prove that Start resets
			// timeScale to 1 and the success flag to false.
			Time.timeScale = 0;
			GlovalScripts.Levelsuccesflag = true;
			// level % 3 picks the ship, so each jhass object is expected to show only on its own
			// levels, for example jhass2 on levels 2, 5 and 8.
			Start(level, level % 3);
			Assert.Equal(targets[level].ToString(), Get<Text>("Total").text);
			Assert.Equal("0", Get<Text>("enemy").text);
			Assert.Equal("skybox" + skies[level], RenderSettings.skybox.name);
			Assert.True(Shown("Level_" + level));
			Assert.Equal(level == 0, Shown("Level_0"));
			for (int ship = 0; ship < 3; ship++)
				Assert.Equal(ship == level % 3, Shown("jhass" + ship));
			Assert.Equal(level == 4 || level == 6 || level == 8, Shown("rain"));
			Assert.Equal(level == 4 || level == 6 || level == 8, Get<Animation>("lightning1").isPlaying);
			// Levels 5 to 7 expect the ship message, levels 8 and 9 the carrier message, and
			// levels 0 to 4 an empty label.
			Assert.Equal(level > 4 ? (level > 7 ? "One of The Carriar has been Destroyed" : "Your Ship Has Been Destroyed") : "", Get<UILabel>("destroyshow").text);
			Assert.Equal(level >= 5 && level <= 7, Get<Image>("firstsliderbg").sprite != null);
			Assert.Equal(level >= 8, Shown("secondslider"));
			Assert.Equal(level != 0 && level != 3 && level != 4 && level != 8, Get<Slider>("SpeedSlider").interactable);
			Assert.False(GlovalScripts.Levelsuccesflag);
			Assert.Equal(0, Get<GameUI>("GameUI").Mode);
			Assert.Equal(1, Time.timeScale);
		}
		Start(8);
		Get<Animation>("lightning1").isPlaying = false;
		Do("frames 500");
		Assert.True(Get<Animation>("lightning1").isPlaying);
	}

	[Fact]
	public void EachKillIsCountedAndAnnounced () {
		Start(0);
		Do("hit enemy1 100", "frames 1");
		// Level 0 has 2 targets, and the slider shows the share still to destroy: 0.5 after one
		// kill and 0 after the second.
		Assert.Equal("1", Get<Text>("enemy").text);
		Assert.Equal(1, Other.LevelTargetCount);
		Assert.Equal(0.5f, Get<Slider>("EnemySlider").value);
		Assert.True(Shown("otherSprit"));
		Assert.Equal("Perfect. Now Destroy Rest Of The Ships", Get<UILabel>("otherLabel").text);
		Do("hit enemy2 100", "frames 1");
		Assert.Equal(0, Get<Slider>("EnemySlider").value);
		Assert.Equal("Now Wait For The  Plane To Land", Get<UILabel>("otherLabel").text);
	}

	[Fact]
	public void SpeedHintGoesForGoodOnceTheSpeedReaches0_2 () {
		Start(1);
		Assert.True(Shown("up_mark"));
		Do("slider 0.2", "frames 1");
		Assert.False(Shown("up_mark"));
		// Dropping back to 0.1 keeps the hint hidden, so reaching 0.2 once is enough.
		Do("slider 0.1", "frames 1");
		Assert.False(Shown("up_mark"));
	}

	[Fact]
	public void PlaneArrivingWithEnemiesLeftFailsTheMission () {
		Start(2);
		// None of level 2's three enemies are hit, so the arriving plane shows the failure
		// message. The game-over screen, with time stopped, follows within 300 more frames.
		Do("frames 450");
		Assert.True(Shown("didntkillenemies"));
		Assert.Equal(0, Get<GameUI>("GameUI").Mode);
		Do("frames 300");
		Assert.Equal(1, Get<GameUI>("GameUI").Mode);
		Assert.True(Shown("Dead_Panel"));
		Assert.False(Shown("Every_Panel") || Shown("Main Camera"));
		Assert.True(Shown("MobileCamera"));
		Assert.Equal(0, Time.timeScale);
		// One GameOver is waited for, not a new one each frame.
		System.Collections.IList routines = (System.Collections.IList)typeof(Engine).GetField("routines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		int waiting = routines.Count;
		Do("frames 100");
		Assert.Equal(waiting, routines.Count);
	}

	[Fact]
	public void LandingSlowlyAfterTheMissionWinsTheLevel () {
		Start(0);
		Do("hit enemy1 100", "frames 1", "hit enemy2 100", "frames 450");
		Assert.True(Shown("newland0"));
		Assert.True(Shown("ChangRukPlane"));
		Assert.Equal(" Nice. Now land it on the Base Runway.", Get<UILabel>("otherLabel").text);
		// A slider at 0.5 lands safely, while FastLandingOrAnObstacleCrashes shows that 0.6
		// crashes.
		Do("slider 0.5", "touch newland0", "frames 1");
		Assert.True(Shown("Succes_Panel"));
		Assert.False(Shown("Every_Panel") || Shown("Speed_Panel"));
		Assert.False(Get<PlayerController>("Jet Plane").Active);
		Assert.Equal(0, Time.timeScale);
		// Levels 5 to 7 need no plane.
		Win(6);
		Assert.True(Shown("newland1"));
		Assert.True(Shown("Succes_Panel"));
	}

	[Fact]
	public void FastLandingOrAnObstacleCrashes () {
		Start(0);
		// The landing zone is shown by hand, without finishing the mission, so touching it at 0.6
		// crashes.
		Find("newland0").SetActive(true);
		Do("slider 0.6", "touch newland0", "frames 1");
		Assert.True(Shown("hitcam(Clone)"));
		Assert.True(Shown("Dead_Panel"));
		Assert.False(Shown("Every_Panel") || Get<Camera>("endingcamera").enabled);
		Start(1);
		Do("touch obstacle", "frames 1");
		Assert.True(Shown("hitcam(Clone)"));
		Assert.Equal(1, Get<GameUI>("GameUI").Mode);
	}

	[Fact]
	public void NextLevelLoadsTheFollowingLevel () {
		Start(1);
		Do("click Next_Level", "frames 1");
		// From level 1 the next level is 2, which is saved to the Level preference with locked set
		// to 1.
		Assert.Equal(2, GlovalScripts.Gv_LevelNum);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("locked"));
		Assert.True(Shown("Level_2"));
		Assert.Equal(3, Other.levelenemycount);
		Start(9);
		Do("click Next_Level");
		Assert.Equal(9, GlovalScripts.Gv_LevelNum);
		Assert.True(Scene.menu);
	}

	[Fact]
	public void MenuButtonsGoToTheMenu () {
		Win(4);
		Do("click Succes_Main_Button");
		Assert.True(Scene.menu);
		Assert.Equal(4, GlovalScripts.Gv_LevelNum);
		// A win on level 4 stores 6, while a win on level 6 stores 7, so the stored level is not
		// always the won level plus one.
		Assert.Equal(6, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, Time.timeScale);
		Win(6);
		Do("click Succes_Main_Button");
		Assert.Equal(7, GlovalScripts.Gv_LevelNum);
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
		Start(0);
		Do("click StopFunc", "frames 1", "click Main_Button");
		Assert.True(Scene.menu);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, GlovalScripts.Gv_LevelNum);
	}

	[Fact]
	public void ReplayStartsTheSameLevelAgain () {
		Start(3);
		// Only one of level 3's three targets is hit, so after 750 frames the mission has failed
		// with mode 1.
		Do("hit enemy1 100", "frames 750");
		Assert.Equal(1, Get<GameUI>("GameUI").Mode);
		Do("click Replay_Button", "frames 350");
		Assert.Equal(3, GlovalScripts.Gv_LevelNum);
		Assert.Equal(0, Other.enemydestroy);
		Assert.True(Shown("enemy1"));
		Assert.False(Shown("destroyshow") || Shown("Dead_Panel"));
		Assert.Equal(0, Get<GameUI>("GameUI").Mode);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeRestoresIt () {
		Start(0);
		Do("click StopFunc");
		Assert.False(Shown("Every_Panel") || Shown("Speed_Panel") || Get<RadarSystem>("Jet Plane").enabled);
		Assert.Equal(2, Get<GameUI>("GameUI").Mode);
		// Five W presses while paused leave the speed at 50. After resuming, the same keys raise
		// it to 55, one per press, as ten presses reach 60 in KeysSpeedUpAndSwitchWeapon.
		Do("frames 1", "key W 5");
		Assert.True(Shown("Pause_Panel"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(50, Get<FlightSystem>("Jet Plane").Speed);
		Do("click Resume_Button", "key W 5");
		Assert.True(Shown("Every_Panel") && Shown("Speed_Panel") && Get<RadarSystem>("Jet Plane").enabled);
		Assert.False(Shown("Pause_Panel") || AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(55, Get<FlightSystem>("Jet Plane").Speed);
	}

	static float Clock () {
		// Reads the label as minutes:seconds:hundredths, so 04:59:00 gives 4 * 60 + 59 + 0 = 299.
		float[] parts = Get<UILabel>("timeUILabel").text.Split(':').Select(float.Parse).ToArray();
		return parts[0] * 60 + parts[1] + parts[2] / 100;
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndWarns () {
		Start(2);
		Do("hit enemy1 100", "frames 1", "hit enemy2 100", "frames 1", "hit enemy3 100", "frames 47");
		Assert.InRange(Clock(), 298.98f, 299.01f);
		// After 14470 more frames the first warning sound plays. 300 frames later the second
		// replaces it, and 200 after that both stop with the clock at zero and timebombflag set.
		Do("frames 14470");
		Assert.True(Shown("SoundGameOJ") && !Shown("SoundGameOJ1"));
		Do("frames 300");
		Assert.True(Shown("SoundGameOJ1") && !Shown("SoundGameOJ"));
		Do("frames 200");
		Assert.False(Shown("SoundGameOJ") || Shown("SoundGameOJ1"));
		Assert.True(GlovalScripts.timebombflag);
		Assert.Equal("00:00:00", Get<UILabel>("timeUILabel").text);
	}

	[Fact]
	public void ScreenModeTogglesTheJoystick () {
		Start(0);
		Do("click changescreen");
		Assert.True(Shown("joystick"));
		Assert.True(Get<TouchController>("joystick").GetStick("STICK").dynamicMode);
		Do("click changescreen");
		Assert.False(Shown("joystick"));
		Assert.False(Get<TouchController>("joystick").GetStick("STICK").dynamicMode);
	}

	[Fact]
	public void AdIsShownWhenReadyElsePolledUntilReady () {
		Start(0);
		Assert.True(Advertisement.isInitialized);
		// The first ad is not ready within 50 frames and is shown by frame 110, with GameUI kept
		// throughout.
		Do("click ShowAd", "frames 50");
		Assert.DoesNotContain("An ad was shown", output.ToString());
		Assert.True(Shown("GameUI"));
		Do("frames 60");
		Assert.Contains("An ad was shown", output.ToString());
		Assert.True(Shown("GameUI"));
		Start(0);
		Do("click ShowAd", "frames 60");
		Assert.True(Shown("GameUI"));
		// output is created once per test, so it holds the messages from both starts and must
		// contain exactly two.
		Assert.Equal(2, output.ToString().Split("An ad was shown").Length - 1);
	}

	[Fact]
	public void GunSoundPlaysAndStops () {
		Start(0);
		Do("click SoundFunc 1");
		AudioSource source = Get<AudioSource>("GameUI");
		Assert.Same(Get<GameUI>("GameUI").SoundGun[1], source.clip);
		Assert.True(source.isPlaying);
		Do("click StopSoundFunc 1");
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void KeysSpeedUpAndSwitchWeapon () {
		Start(0);
		Do("key W 10", "key R 3");
		Assert.Equal(60, Get<FlightSystem>("Jet Plane").Speed);
		Assert.Equal(1, Get<WeaponController>("Jet Plane").CurrentWeapon);
	}

	[Fact]
	public void PlayerHpSliderShowsTheShareLeftOfTheShipsMax () {
		float[] left = { 0.7f, 0.75f, 0.8f };
		for (int ship = 0; ship < 3; ship++) {
			Start(0, ship);
			// 30 damage leaving 0.7, 0.75 and 0.8 means a maximum HP of 100, 120 and 150. For ship
			// 1, (120 - 30) / 120 = 0.75.
			Do("hit Jet Plane 30");
			Assert.Equal(left[ship], Get<Slider>("HPslider").value, 4);
		}
	}

	[Fact]
	public void HitOnThePlayerTintsShakesAndShowsBooms () {
		Start(0);
		Do("hit Jet Plane 10", "frames 1");
		Assert.Equal(0.196f, Get<DesaturateEffect>("Main Camera").rampOffsetR, 4);
		float tilt = Find("Main Camera").transform.localEulerAngles.z;
		// Euler angles run from 0 to 360, so a tilt of up to about 3 degrees either way reads
		// above 356.9 or below 2.1.
		Assert.True(tilt > 356.9f || tilt < 2.1f);
		Texture2D[] boom = Get<hitShow>("hitShow").boom;
		Assert.Equal(new[] { boom[4] }, GUI.drawn);
		Do("frames 30");
		// The booms are expected in this order after 30 frames, and none at all once 480 more
		// frames pass, when the tint is also back to 0.
		Assert.Equal(new[] { boom[4], boom[5], boom[6], boom[7], boom[7], boom[6], boom[5], boom[7] }, GUI.drawn);
		Do("frames 480");
		Assert.Empty(GUI.drawn);
		Assert.Equal(0, Get<DesaturateEffect>("Main Camera").rampOffsetR);
	}

	[Fact]
	public void EnemyAtNoHpLeavesItsEffectAndIsCounted () {
		Start(0);
		Vector3 at = Find("enemy1").transform.position;
		// The enemy survives 60 damage and goes at 100 in total, leaving a sinking ship at its x.
		// The kill counter updates a frame later.
		Do("hit enemy1 60");
		Assert.True(Shown("enemy1"));
		Do("hit enemy1 40");
		Assert.False(Shown("enemy1"));
		Assert.Equal(at.x, Find("sinkingship(Clone)").transform.position.x);
		Do("frames 1");
		Assert.Equal("1", Get<Text>("enemy").text);
	}

	[Fact]
	public void TurretFiresAtTheNearestAndLooksAgainAfter3s () {
		Start(9);
		Transform turret = Find("turret").transform;
		Func<string, float> facing = n => Vector3.Dot((Find(n).transform.position - turret.position).normalized, turret.forward);
		Do("frames 50");
		Assert.True(facing("enemy1") > 0.9f);
		Assert.Contains(Engine.objects, g => g.name == "missile(Clone)" || g.name == "bomb(Clone)");
		// enemy8 is moved close, but the turret keeps its first target for 50 more frames and
		// turns to enemy8 only within the 100 frames after.
		Find("enemy8").transform.position = new Vector3(-10, 0, 10);
		Do("frames 50");
		Assert.True(facing("enemy1") > 0.9f);
		Do("frames 100");
		Assert.True(facing("enemy8") > 0.9f);
	}

	[Fact]
	public void EndingCameraWatchesThePlaneArrive () {
		Start(0);
		// 420 frames after both kills the plane has landed: the cargo plane loses its flight and
		// damage scripts, the tyre shows and the ending camera runs, turning off within 310 more
		// frames.
		Do("hit enemy1 100", "frames 1", "hit enemy2 100", "frames 420");
		Assert.True(planeoff.planelanded && Other.levelsSuccesfalg);
		Assert.Null(Get<FlightSystem>("cargoplane"));
		Assert.Null(Get<DamageManager>("cargoplane"));
		Assert.True(Shown("tyre"));
		Assert.True(Get<Camera>("endingcamera").enabled);
		Do("frames 310");
		Assert.False(Get<Camera>("endingcamera").enabled);
		Start(2);
		// On level 2 with enemies left, the ending camera's planedead is the cargo plane's own
		// damage effect.
		Do("frames 420");
		Assert.Same(Get<lookatend>("endingcamera").planedead, Get<DamageManager>("cargoplane").Effect);
		Assert.True(planeoff.planelanded);
	}

	[Fact]
	public void PlayerIsSetUpWithItsParts () {
		Start(0);
		GameObject jet = Find("Jet Plane");
		Assert.NotNull(jet.GetComponent<PlayerDead>());
		Assert.NotNull(jet.GetComponent<RadarSystem>());
		Assert.Same(jet.GetComponent<Indicator>(), jet.GetComponent<PlayerManager>().Indicate);
		Assert.Same(jet.GetComponent<PlayerController>(), jet.GetComponent<PlayerManager>().PlayerControl);
		Assert.Equal(new[] { Get<Camera>("CockpitCamera") }, Get<FlightView>("FlightView").Cameras);
	}

	[Fact]
	public void SoundSettingPausesTheAudio () {
		// Set before Start so the level starts with audio paused. Turning it back on takes effect
		// after one frame.
		GlovalScripts.soundBool = false;
		Start(0);
		Assert.True(AudioListener.pause);
		GlovalScripts.soundBool = true;
		Do("frames 1");
		Assert.False(AudioListener.pause);
	}
}
