using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		System.Console.SetOut (log);
		Preferences.Instance.Reset ();
		Time.timeScale = 1;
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
}
