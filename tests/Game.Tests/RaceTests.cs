/*
 * Plays races on the example level through Scene.Race and checks laps, times, positions,
 * elimination, menus, keys, settings and the leaderboard. Race resets the pass counter and adds
 * the showroom as level 1, so the menu keys have a level to load. ToGo runs 6.04 s, just past go.
 * Progress writes progressDistance on the player and, by reflection, on GameManager's compCar
 * fields in order. In these tests a lap takes four passes, and timing starts at the first pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The race, on the example's race level.
public class RaceTests {
	static UILabel Label (string name) { return Scene.Find<UILabel>(name); }
	static T Get<T> (string name) where T : Component { return Scene.Find<T>(name); }

	static void ToGo () { Host.Run(6.04f); }

	// Reports the player car at the next gate or the line, n times, a second apart.
	static int passed;
	static void Pass (int n) {
		for (int i = 0; i < n; i++) {
			Example.PassNext(ref passed);
			Host.Run(1f);
		}
	}

	static void Race (params string[] prefs) {
		passed = 0;
		Scene.Race(prefs);
		Host.AddLevel(1, "CarShowroom", () => {});
	}

	static void Progress (float player, params float[] rivals) {
		GameObject.FindWithTag("Player").GetComponent<WaypointProgressTracker>().progressDistance = player;
		GameManager manager = Get<GameManager>("GameManager");
		// Rivals are found by field name, so the i-th value goes to compCar(i+1).
		for (int i = 0; i < rivals.Length; i++)
			((GameObject)typeof(GameManager).GetField("compCar" + (i + 1)).GetValue(manager))
				.GetComponent<WaypointProgressTracker>().progressDistance = rivals[i];
	}

	[Fact]
	public void CountdownPlaysItsSoundsTurnsCamerasOnSkidsAndClears () {
		Race();
		AudioSource sounds = Get<AudioSource>("GameManager");
		Host.Run(1.1f);
		Assert.True(GameObject.Find("Main Camera").activeInHierarchy);
		ToGo();
		// The four countdown sounds play in order on the GameManager's AudioSource, and the player
		// car plays one skid.
		Assert.Equal(new[] { "three", "two", "one", "go" }, sounds.oneShots.Select(s => s.Key.name));
		Assert.Equal("skid", GameObject.FindWithTag("Player").audio.oneShots.Single().Key.name);
		Host.Run(2f);
		Assert.Equal("", Label("Countdown").text);
	}

	[Fact]
	public void CarSettingsAreReadFromThePreferencesAndSlowTriggersComeOn10SecondsAfterGo () {
		Race("carSoundVolume=0.3", "carsSpeedPrefs=MPH", "transmissionPrefs=Manual", "carsClassPrefs=B");
		Host.Frame(0.02f);
		Assert.Equal(0.3f, Get<UISlider>("CarSoundSlider").value);
		Assert.True(VehicleControl.mphSpeed);
		Assert.False(VehicleControl.CarSetting.automatic);
		Assert.Equal("B", Label("CarClass").text);
		GameObject slow = GameObject.Find("GameManager").GetComponent<GameManager>().slowTriggers;
		Assert.False(slow.activeSelf);
		ToGo();
		// The slow triggers come on 10 s after go: still off at 9.9 s and on by 10.1 s.
		Host.Run(9.9f);
		Assert.False(slow.activeSelf);
		Host.Run(0.2f);
		Assert.True(slow.activeSelf);
	}

	[Fact]
	public void PositionsRankTheCarsStillRacingByProgress () {
		Race("opponentsPrefs=3");
		ToGo();
		// Whichever three cars are racing, 5 is below every value given, so the player is last of
		// four.
		Progress(5f, 10f, 60f, 70f, 80f, 90f, 100f, 110f, 120f, 130f, 140f, 150f);
		Host.Run(5.5f);
		Assert.Equal("4/4", Label("PositionCounter").text);
		Progress(1000f);
		Host.Run(0.3f);
		Assert.Equal("1/4", Label("PositionCounter").text);

		Race("raceModePref=TimeAttack");
		// In time attack, Ctrl+Alt+F8 finishes at once, and the lone player is 1st.
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.F8);
		Assert.Equal("1 st", Label("Place").text);
	}

	[Theory]
	[InlineData(5f, "12/12", "12 th")]
	[InlineData(85f, "4/12", "4 th")]
	[InlineData(95f, "3/12", "3 rd")]
	[InlineData(105f, "2/12", "2 nd")]
	[InlineData(200f, "1/12", "1 st")]
	public void PlaceForEachRankingOfProgress (float player, string position, string place) {
		Race();
		GameManager manager = Get<GameManager>("GameManager");
		Host.Frame(0.02f);
		// The eleven rivals sit at 10 to 110. With 85 the player is ahead of eight of them and
		// behind 90, 100 and 110, which makes 4th of 12.
		Progress(player, 10f, 20f, 30f, 40f, 50f, 60f, 70f, 80f, 90f, 100f, 110f);
		manager.UpdatePosition();
		Assert.Equal(position, Label("PositionCounter").text);
		// The Place label is read only after StopUpdatePos.
		manager.StopUpdatePos();
		Assert.Equal(place, Label("Place").text);
	}

	[Fact]
	public void EveryLapTheLastRivalIsEliminatedAndThePlayerLastEndsTheRace () {
		Race("raceModePref=Elimination", "opponentsPrefs=3");
		Host.Frame(0.02f);
		Assert.Equal("1/3", Label("LapNumber").text);
		ToGo();
		Progress(500f, 10f, 60f, 70f, 80f, 90f, 100f, 110f, 120f, 130f, 140f, 150f);
		Host.Run(6f);
		// The active rival with the least progress is the one expected to go.
		GameObject last = GameObject.FindGameObjectsWithTag("CompCar").OrderBy(g => g.GetComponent<WaypointProgressTracker>().progressDistance).First();
		// Five passes complete the first lap, one to start and four more, and the last rival is
		// eliminated.
		Pass(5);
		Assert.Equal("Comp Car was eliminated!", Label("ElimMessages").text);
		Assert.False(last.activeSelf);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("CompCar").Length);
		Assert.Equal("1/3", Label("PositionCounter").text);

		// With the player now last at 0, the next lap eliminates the player instead and ends the
		// race, and both remaining rivals stay.
		Progress(0f);
		Host.Run(0.5f);
		Pass(4);
		Assert.Equal("You were eliminated!", Label("ElimMessages").text);
		Host.Run(0.2f);
		Assert.Equal(1f, Get<UIWidget>("RaceFinishMenu").alpha);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("CompCar").Length);
	}

	[Fact]
	public void TimedEliminationFirstAfter90SecondsThenEvery60UntilThePlayerIsAlone () {
		Race("raceModePref=Elimination", "elimModePref=TimedElim", "opponentsPrefs=3");
		Host.Frame(0.02f);
		Assert.Equal("1/-", Label("LapNumber").text);
		ToGo();
		Host.Run(0.2f);
		// Counting from the end of ToGo, the checks straddle 90 s (89.9 and 90.1), then 150 s
		// (149.9 and 150.1), and the race ends by 210.3 s.
		Assert.Equal("First elimination in 90 seconds !", Label("ElimMessages").text);
		Progress(500f, 10f, 60f, 70f, 80f, 90f, 100f, 110f, 120f, 130f, 140f, 150f);
		Host.Run(89.7f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("CompCar").Length);
		Host.Run(0.2f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("CompCar").Length);
		Assert.Equal("Comp Car was eliminated!", Label("ElimMessages").text);
		Host.Run(11.2f);
		// At about 101.3 s the message counts down to the next elimination, 50 s away.
		Assert.Equal("Next elimination in 50 seconds", Label("ElimMessages").text);
		Host.Run(48.6f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("CompCar").Length);
		Host.Run(0.2f);
		Assert.Single(GameObject.FindGameObjectsWithTag("CompCar"));
		// With one rival left the race goes on; the finish menu appears only once the player is
		// alone.
		Assert.Equal(0f, Get<UIWidget>("RaceFinishMenu").alpha);
		Host.Run(60.2f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("CompCar"));
		Assert.Equal(1f, Get<UIWidget>("RaceFinishMenu").alpha);
		Assert.Equal("1 st", Label("Place").text);
	}

	[Fact]
	public void LapsCountGatesInOrderTimeTheLapAndFinishTheRace () {
		Race();
		Camera mirror = Get<Camera>("RearViewMirrorCamera");
		TweenPosition logo = Get<TweenPosition>("MGLogoButton");
		logo.to = new Vector3(0f, 100f, 0f);
		ToGo();
		// One second after the first pass the total reads 0:01.00; the fifth pass, four seconds
		// after the first, ends lap one with a best lap of 0:04.000.
		Pass(1);
		Assert.Equal("0:01.00", Label("TotalTime").text);
		Pass(3);
		Pass(1);
		Assert.Equal("2/2", Label("LapNumber").text);
		Assert.Equal("0:04.000", Label("BestLapTime").text);
		Assert.Equal(1f, Get<UIWidget>("BestLapTimeContainer").alpha);
		Host.Run(10f);
		// Ten seconds later, the best-lap box has faded.
		Assert.Equal(0.1960784f, Get<UIWidget>("BestLapTimeContainer").alpha);
		Assert.Equal(0f, Get<UIWidget>("RaceFinishMenu").alpha);
		// Four more passes end the last lap: the counter stays at 2/2, the finish menu shows, the
		// logo tween reaches y 100 and the mirror goes off.
		Pass(4);
		Assert.Equal("2/2", Label("LapNumber").text);
		Assert.Equal(1f, Get<UIWidget>("RaceFinishMenu").alpha);
		Assert.Equal(100f, logo.transform.localPosition.y, 3);
		Assert.False(mirror.enabled);
		Assert.False(RearViewMirrorManager.renderMirrorTex);
		Assert.Equal("12 th", Label("Place").text);
	}

	[Fact]
	public void GatesSkippedOrPassedBackwardsDoNotCountALap () {
		Race();
		ToGo();
		JFinish finish = Get<JFinish>("Finish");
		Collider car = GameObject.FindWithTag("Player").GetComponent<Collider>();
		Collider rival = Get<Collider>("compCar1");
		// A gate entered before the car has crossed the line stays unpassed.
		finish.ports[0].SendMessage("OnTriggerEnter", car);
		Assert.False(finish.ports[0].passed);
		finish.SendMessage("OnTriggerEnter", car);
		// After the line, skipping gate 0 leaves gate 1 unpassed, and a rival entering gate 0 does
		// not mark it.
		finish.ports[1].SendMessage("OnTriggerEnter", car);
		Assert.False(finish.ports[1].passed);
		finish.ports[0].SendMessage("OnTriggerEnter", rival);
		Assert.False(finish.ports[0].passed);
		finish.ports[0].SendMessage("OnTriggerEnter", car);
		finish.ports[1].SendMessage("OnTriggerEnter", car);
		finish.ports[0].SendMessage("OnTriggerEnter", car);
		Assert.True(finish.ports[0].passed);
		// Crossing the line with gate 2 never passed leaves the count at 1/2; once gate 2 is
		// passed, the next crossing gives 2/2.
		finish.SendMessage("OnTriggerEnter", car);
		Assert.Equal("1/2", Label("LapNumber").text);
		finish.ports[2].SendMessage("OnTriggerEnter", car);
		finish.SendMessage("OnTriggerEnter", car);
		Assert.Equal("2/2", Label("LapNumber").text);
	}

	[Theory]
	[InlineData("1/4", "lapsPrefs=4")]
	[InlineData("1/10", "lapsPrefs=10")]
	[InlineData("1/7", "raceModePref=Elimination", "opponentsPrefs=7")]
	[InlineData("1/-", "raceModePref=Elimination", "elimModePref=TimedElim")]
	public void LapCountByLapsAndEliminationMode (string laps, params string[] prefs) {
		// In elimination mode the lap count is one lap per rival, or "-" for timed elimination.
		Race(prefs);
		Host.Frame(0.02f);
		Assert.Equal(laps, Label("LapNumber").text);
	}

	[Fact]
	public void LapTimesAreShownAsMinutesSecondsAndFractions () {
		Race();
		ToGo();
		Pass(1);
		// 57.36 s, plus the second after Pass(1) and the three seconds before the fourth pass of
		// Pass(4), makes a 61.36 s lap, shown as 1:01.360.
		Host.Run(61.36f - 4f);
		Pass(4);
		Assert.Equal("1:01.360", Label("BestLapTime").text);
		Assert.Equal("1:02.36", Label("TotalTime").text);
		Host.Frame(0.637f);
		// 62.36 s plus 0.637 s is 62.997 s, shown as 1:02.99, so the total is cut to hundredths,
		// not rounded.
		Assert.Equal("1:02.99", Label("TotalTime").text);
	}

	[Fact]
	public void CtrlAltF8FinishesAtOnce () {
		Race();
		ToGo();
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.F8);
		Host.Run(0.2f);
		Assert.Equal(1f, Get<UIWidget>("RaceFinishMenu").alpha);
		Assert.Equal("2/2", Label("LapNumber").text);
	}

	[Fact]
	public void SignedInTheBestLapGoesToTheLevelsBoard () {
		Race();
		Zendevex.I.Login(null);
		ToGo();
		Pass(9);
		// Nine passes complete both four-second laps, and the best lap goes in as 4000, in
		// milliseconds, to the board named for the level and difficulty.
		Assert.Contains("Score 4000 submitted to Race Level 1 - Normal", Host.Logged);
		// The stub's ShowLeaderboard writes this line after SubmitHighScore has kept the score.
		Assert.Contains("1. " + Zendevex.User.Current.Nickname + " 4000", Host.Logged);

		// Finished with no lap timed, no time goes to the board.
		Race();
		Zendevex.I.Login(null);
		ToGo();
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.F8);
		Assert.DoesNotContain(Host.Logged, l => l.StartsWith("Score"));
	}

	[Fact]
	public void SignedOutTheLevelsBoardIsShown () {
		Race();
		ToGo();
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.F8);
		Assert.DoesNotContain(Host.Logged, l => l.StartsWith("Score"));
		// The stub's SubmitHighScore returns without logging while nobody is signed in, so no
		// Score line appears, yet the board's line must still be logged.
		Assert.Contains(Host.Logged, l => l.StartsWith("Leaderboard Race Level 1 - Normal"));
	}

	[Fact]
	public void MGoesToTheMenuAtOnceBeforeGo () {
		Race();
		Host.Run(1f);
		Scene.Keys(KeyCode.M);
		// Before go, a single M loads the menu level at once.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AfterGoMMustBePressedTwiceWithin5Seconds () {
		Race();
		ToGo();
		Scene.Keys(KeyCode.M);
		Assert.Equal("Press M again to go to Menu Level", Label("Messages").text);
		Host.Run(5f);
		Assert.Equal("", Label("Messages").text);
		// The first press ran out after 5 s, so this press leaves the race loaded, and the next
		// one loads the menu.
		Scene.Keys(KeyCode.M);
		Assert.Equal(2, Application.loadedLevel);
		Scene.Keys(KeyCode.M);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RaceKeysRestartAndErasePreferencesAndTheSettingsSaveAndApply () {
		Race("carsSpeedPrefs=Kmh");
		ToGo();
		Get<UISlider>("CarSoundSlider").value = 0.4f;
		Get<UIPopupList>("SpeedUnitPopup").value = "MPH";
		Get<UIPopupList>("GearboxPopup").value = "Manual";
		// Moving the slider and the popups saves each value and applies the speed unit and gearbox
		// at once.
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("carSoundVolume"));
		Assert.Equal("MPH", PlayerPrefs.GetString("carsSpeedPrefs"));
		Assert.True(VehicleControl.mphSpeed);
		Assert.Equal("Manual", PlayerPrefs.GetString("transmissionPrefs"));
		Assert.False(VehicleControl.CarSetting.automatic);
		// Ctrl+Shift+F12 erases the saved preferences, so the volume reads back as 0.
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftShift, KeyCode.F12);
		Assert.Equal(0f, PlayerPrefs.GetFloat("carSoundVolume"));
		// Ctrl+Alt+X reloads level 2 with the race not started and the countdown blank.
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.X);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(GameManager.raceStarted);
		Assert.Equal("", Label("Countdown").text);
	}
}
