using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game's scenes from the start, run by the stand-in engine; buttons are pressed as methods.
public class GameTests {
	/// <summary>
	/// Whatever the stub Debug.Log and the ad stub print lands here through Console, so tests can
	/// search it for ad calls and logged messages.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		System.Console.SetOut (log);
		Preferences.Instance.Reset ();
		Time.timeScale = 1;
		Scenes.Register ();
	}

	static T Get<T> (string name) {
		return Scenes.Find (name).GetComponent<T> ();
	}

	static void Run (float seconds) {
		// Steps 0.25 s at a time until the span is used up, so a span that is not a multiple of
		// 0.25 rounds up: 0.3 gives two steps.
		for (; seconds > 0; seconds -= 0.25f)
			Application.Step (0.25f);
	}

	static void Load (int level) {
		Preferences.Instance.Level = level;
		Application.LoadLevel (1);
		// A zero-length step sends Awake, Start and Update to the new scene without moving the
		// clock.
		Application.Step (0);
	}

	static parking Play (int level) {
		Load (level);
		Get<GameStart> ("GameStart").start ();
		Get<LevelManager> ("LevelManager").closeObjective ();
		return Get<parking> ("MyTrain");
	}

	static void MoveTo (string name, string target) {
		Scenes.Find (name).transform.position = Scenes.Find (target).transform.position;
		// One frame after the jump lets the contact check see the overlap and send the enter
		// message, which it sends only on the first overlapping frame.
		Application.Step (0.25f);
	}

	static void Hazard (string tag, bool isTrigger) {
		// A collider of the default radius 0.5 built on the train overlaps it at once; it stays
		// until the scene is loaded again.
		var c = new GameObject ("hazard") { tag = tag }.AddComponent<Collider> ();
		c.isTrigger = isTrigger;
		c.transform.position = Scenes.Find ("MyTrain").transform.position;
		Application.Step (0.25f);
	}

	static LevelManager LoadManagerOnly (int level) {
		Preferences.Instance.Level = level;
		Application.LoadLevel (1);
		// Switching off the train and the start object keeps Step from waking their scripts, so
		// neither takes part in what the assertions read.
		Scenes.Find ("MyTrain").SetActive (false);
		Scenes.Find ("GameStart").SetActive (false);
		Application.Step (0);
		return Get<LevelManager> ("LevelManager");
	}

	[Fact]
	public void ProgressIsSavedUnderItsKeysAndResetToDefaults () {
		Preferences.Instance.Level = 3;
		Preferences.Instance.Score = 40;
		Preferences.Instance.RateUs = 1;
		Preferences.Instance.LevelUnlock = 4;
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Assert.Equal (40, PlayerPrefs.GetInt ("score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("rateUs"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levelUnlock"));
		Preferences.Instance.Reset ();
		Assert.Equal (1, Preferences.Instance.Level);
		Assert.Equal (1, Preferences.Instance.LevelUnlock);
	}

	[Fact]
	public void FirstRunStoresDefaultsAndALaterRunKeepsThem () {
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME, true));
		Application.LoadLevel ("MainMenu");
		Application.Step (0);
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME));
		Assert.False (PlayerPrefsX.GetBool (AppConstants.REMOVE_ADS, true));
		Assert.Equal (0, PlayerPrefs.GetInt (AppConstants.RATING_DIALOG, -1));
		Assert.Equal (1, PlayerPrefs.GetInt (AppConstants.TRACK_COUNTER_STRING));
		Assert.Equal ("False", PlayerPrefs.GetString (AppConstants.THIRD_TYRE));
		Assert.Equal ("False", PlayerPrefs.GetString (AppConstants.FOTH_TYRE));
		Assert.Equal (250, PlayerPrefs.GetFloat (AppConstants.Fuelvalue));
		Assert.Equal (0, PlayerPrefs.GetFloat (AppConstants.Moneyprefix, -1));
		PlayerPrefs.SetFloat (AppConstants.Fuelvalue, 100);
		Application.LoadLevel ("MainMenu");
		Application.Step (0);
		Assert.Equal (100, PlayerPrefs.GetFloat (AppConstants.Fuelvalue));
	}

	[Fact]
	public void LevelSetupShowsTheObjectiveAndPlacesTheTrain () {
		var manager = LoadManagerOnly (5);
		Assert.True (manager.Levels[4].activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new Vector3 (1034.6f, 0.6f, 127.5f), manager.MyTrain.transform.position);
		Assert.Equal (279.6f, manager.MyTrain.transform.eulerAngles.y, 3);
		Assert.Equal (new Vector3 (828.7f, 0.9f, 160.2f), manager.stand.transform.position);
		Assert.All (manager.snow, s => Assert.True (s.activeSelf));
		manager.closeObjective ();
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PastTheLastLevelTheLastObjectiveShowsAndTimeRuns () {
		// Preferences level 7 is one past the six objectives that the scene builds.
		var manager = LoadManagerOnly (7);
		Assert.True (manager.Levels[5].activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CountdownShowsTheTimeTurnsRedAndEndsTheGameOnce () {
		// Audio is switched off first, so the asserts after Play show that starting the level
		// turns it back on.
		AudioListener.pause = true;
		AudioListener.volume = 0;
		var play = Play (1);
		Assert.False (play.pause.activeSelf || play.levelfailed.activeSelf || play.levelcomplete.activeSelf);
		Assert.False (AudioListener.pause);
		Assert.Equal (1, AudioListener.volume);
		Assert.Contains ("hide banner", log.ToString ());
		// Trace: 12.5 s are left. After 0.5 s the timer reads 00:12 in the normal colour. After
		// 2.5 s more, 9.5 s remain and it reads 00:09 in red. After 9.5 s more the count reaches
		// zero and the level fails.
		play.timever = 12.5f;
		Run (0.5f);
		Assert.Equal ("00:12", play.timetext.text);
		Assert.NotEqual (Color.red, play.timetext.color);
		Run (2.5f);
		Assert.Equal ("00:09", play.timetext.text);
		Assert.Equal (Color.red, play.timetext.color);
		Run (9.5f);
		Assert.True (play.levelfailed.activeSelf);
		// Resuming after the failure and running on checks that the failure does not fire again,
		// which would pause the audio once more.
		play.resume ();
		Run (1);
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void TouchingTerrainInLevel6EndsTheGame () {
		var play = Play (6);
		Hazard ("tarren", false);
		Assert.True (play.levelfailed.activeSelf);
		Assert.True (AudioListener.pause);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("show sequence 2", log.ToString ());
	}

	[Fact]
	public void HazardsEndTheGameInLevel6Only () {
		foreach (var tag in new[] { "tarren", "over" }) {
			// Each pass reloads the scene, so the failure seen comes from that tag alone.
			var play = Play (6);
			Hazard (tag, true);
			Assert.True (play.levelfailed.activeSelf);
		}
		var level1 = Play (1);
		Hazard ("tarren", false);
		Hazard ("tarren", true);
		Hazard ("over", true);
		Assert.False (level1.levelfailed.activeSelf);
	}

	[Fact]
	public void ParkingInP2CompletesTheLevelTwoSecondsLater () {
		var play = Play (1);
		MoveTo ("MyTrain", "P2");
		// Completion is expected exactly 2 s of scaled time after the contact frame: not yet at
		// 1.75 s, but shown at 2 s.
		Run (1.75f);
		Assert.False (play.levelcomplete.activeSelf);
		Run (0.25f);
		Assert.True (play.levelcomplete.activeSelf);
		Assert.True (play.btnNext.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (2, Preferences.Instance.LevelUnlock);
		Assert.Contains ("show sequence 2", log.ToString ());
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksAnotherAndLevel6HasNoNext () {
		// Level 1 is below the highest unlocked level, 3, so the unlock must stay at 3.
		Preferences.Instance.LevelUnlock = 3;
		var play = Play (1);
		MoveTo ("MyTrain", "P2");
		Run (2);
		Assert.True (play.levelcomplete.activeSelf);
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
		Preferences.Instance.LevelUnlock = 6;
		play = Play (6);
		MoveTo ("MyTrain", "P2");
		Run (2);
		Assert.False (play.btnNext.activeSelf);
		Assert.Equal (7, Preferences.Instance.LevelUnlock);
	}

	[Fact]
	public void PauseStopsTheGameAndResumeUndoesIt () {
		var play = Play (1);
		play.Pausebtn ();
		Assert.True (AudioListener.pause);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Time.timeScale);
		Assert.True (play.pause.activeSelf);
		Assert.Contains ("show sequence 2", log.ToString ());
		play.resume ();
		Assert.False (AudioListener.pause);
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Time.timeScale);
		Assert.False (play.pause.activeSelf);
	}

	[Fact]
	public void RemoveAdsBoughtShowsNoAd () {
		PlayerPrefsX.SetBool (AppConstants.REMOVE_ADS, true);
		var play = Play (1);
		MoveTo ("MyTrain", "P2");
		Run (2);
		// Pause and game over after the completion are further chances to show an ad, and the log
		// must still hold none.
		play.Pausebtn ();
		play.GameOver ();
		Assert.True (play.levelcomplete.activeSelf);
		Assert.DoesNotContain ("show sequence", log.ToString ());
	}

	[Fact]
	public void RetryNextLevelAndMenuLoadTheirScenes () {
		var play = Play (1);
		play.Pausebtn ();
		play.Retry ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Application.loadedLevel);
		// Retry reloads the scene, so the train found afterwards is a new object.
		Assert.NotSame (play.gameObject, Scenes.Find ("MyTrain"));
		Get<parking> ("MyTrain").NextLevel ();
		// The zero step lets level 2's setup place the train before its position is read.
		Application.Step (0);
		Assert.Equal (2, Preferences.Instance.Level);
		Assert.Equal (new Vector3 (1127.9f, 0.6f, 438.8f), Scenes.Find ("MyTrain").transform.position);
		Get<parking> ("MyTrain").MenuBtn ();
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (Get<LockInApps> ("Menu"));
	}

	[Fact]
	public void TutorialShowsEachHintAfterItsPressThenP2 () {
		Load (1);
		var tutorial = Get<GameTutorial> ("Tutorial");
		Assert.True (tutorial.Inst[0].activeSelf);
		Assert.False (tutorial.p2.activeSelf);
		var presses = new System.Action[] { tutorial.MainPanel, tutorial.RacePanel, tutorial.LeftPanel, tutorial.RightPanel };
		// Seconds from each press to the next hint; each hint is checked absent 0.25 s before its
		// time and present at it.
		var waits = new[] { 1, 5, 5, 5 };
		for (int i = 0; i < 4; i++) {
			presses[i] ();
			Assert.False (tutorial.Inst[i].activeSelf);
			Run (waits[i] - 0.25f);
			Assert.False (tutorial.Inst[i + 1].activeSelf);
			Run (0.25f);
			Assert.True (tutorial.Inst[i + 1].activeSelf);
			Assert.Equal (0, Time.timeScale);
		}
		tutorial.BackPanel ();
		Assert.False (tutorial.Inst[4].activeSelf);
		Run (3);
		Assert.True (tutorial.p2.activeSelf);
		Assert.Contains ("level1 complete", log.ToString ());
	}

	[Fact]
	public void TutorialPressesOutOfTurnOrInAnotherLevelDoNothing () {
		Load (1);
		var tutorial = Get<GameTutorial> ("Tutorial");
		// Presses that skip ahead of the first hint change nothing: hint 1 stays up and time stays
		// stopped.
		tutorial.RacePanel ();
		tutorial.BackPanel ();
		Assert.True (tutorial.Inst[0].activeSelf);
		Assert.Equal (0, Time.timeScale);
		Load (2);
		tutorial = Get<GameTutorial> ("Tutorial");
		Assert.False (tutorial.Inst[0].activeSelf);
		tutorial.MainPanel ();
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void StartScreenFreezesTimeUntilStartIsPressed () {
		Load (1);
		var screen = Scenes.Find ("StartScreen");
		Assert.True (screen.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Get<GameStart> ("GameStart").start ();
		Assert.False (screen.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AiCarDrivesTurnsAtObstaclesAndWrecksOnThePlayer () {
		Play (1);
		var car = Scenes.Find ("AiCar").transform;
		Assert.Equal (0, car.eulerAngles.y % 90);
		float heading = car.eulerAngles.y;
		Vector3 from = car.position, forward = car.TransformDirection (Vector3.forward);
		Run (0.25f);
		// One 0.25 s frame moves the car 1.25 units along its facing, which is 5 units a second.
		Assert.Equal (from + forward * 1.25f, car.position);
		Assert.Contains ((car.eulerAngles.y - heading + 360) % 360, new[] { 90f, 270f });
		Application.objects.FindAll (o => o.name == "wall").ForEach (o => o.SetActive (false));
		heading = car.eulerAngles.y;
		Run (0.25f);
		Assert.Equal (heading, car.eulerAngles.y);
		// Driving the train onto the car removes the car from the scene. The wreck found by name
		// is the copy, since the prefab was taken out of the object list.
		MoveTo ("MyTrain", "AiCar");
		Assert.Null (Scenes.Find ("AiCar"));
		Assert.Equal (car.position, Scenes.Find ("wreck").transform.position);
	}

	[Fact]
	public void CameraTurnsToFaceTheTrain () {
		Load (1);
		var cam = Scenes.Find ("Camera").transform;
		MoveTo ("MyTrain", "P2");
		var to = Scenes.Find ("MyTrain").transform.position - cam.position;
		// The camera's forward direction, scaled to the train's distance, must match the vector to
		// the train to two decimals.
		var facing = cam.TransformDirection (Vector3.forward) * System.MathF.Sqrt (Vector3.Dot (to, to));
		Assert.Equal (to.x, facing.x, 2);
		Assert.Equal (to.y, facing.y, 2);
		Assert.Equal (to.z, facing.z, 2);
	}

	[Fact]
	public void ReachingP1SwapsTheCars () {
		Play (1);
		MoveTo ("MyTrain", "P1");
		var swap = Get<carparking> ("MyTrain");
		Assert.True (swap.car1.activeSelf && swap.car2dummy.activeSelf && swap.finish.activeSelf);
		Assert.False (swap.car2.activeSelf || swap.car1dummy.activeSelf);
	}

	[Fact]
	public void ThePlaneStopsInItsZone () {
		Load (1);
		// Moving the plane into its zone is expected to raise its mass from the stub's default of
		// 1 to 100.
		MoveTo ("Plane", "planestopcolider");
		Assert.Equal (100, Get<Rigidbody> ("Plane").mass);
	}
}
