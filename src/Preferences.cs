/// <summary>
/// Lazily created singleton that caches level, score, rating state and highest unlocked level from
/// PlayerPrefs. Every setter writes all four values back and saves at once, so a change survives a
/// scene reload. Reset deletes every PlayerPrefs key, including those written by other scripts,
/// then reloads the defaults 1, 0, 0 and 1.
/// </summary>
public class Preferences {
	private static Preferences _instance;
	private Preferences() {
		Load ();
	}
	/// <summary>
	/// These initial values are overwritten by Load in the constructor, since field initializers
	/// run before the constructor body.
	/// </summary>
	int _level = 1;
	int _score = 0;
	int _rateUs = 0;
	int _levelUnlock = 1;
	/// <summary>
	/// reward is kept only in memory; Save and Load do not include it.
	/// </summary>
	public bool reward=false;
	public static Preferences Instance {
		get {
			if (_instance == null) {
				_instance = new Preferences();
			}
			return _instance;
		}
	}

	void Load() {
		_level = UnityEngine.PlayerPrefs.GetInt ("level", 1);
		_score = UnityEngine.PlayerPrefs.GetInt ("score", 0);
		_rateUs = UnityEngine.PlayerPrefs.GetInt ("rateUs", 0);
		_levelUnlock = UnityEngine.PlayerPrefs.GetInt ("levelUnlock", 1);
	}

	void Save() {
		UnityEngine.PlayerPrefs.SetInt ("level", _level);
		UnityEngine.PlayerPrefs.SetInt ("score", _score);
		UnityEngine.PlayerPrefs.SetInt ("rateUs", _rateUs);
		UnityEngine.PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);
		UnityEngine.PlayerPrefs.Save ();
	}

	public void Reset () {
		UnityEngine.PlayerPrefs.DeleteAll ();
		UnityEngine.PlayerPrefs.Save ();
		Load ();
	}

	public int Level {
		set{
			_level = value;
			Save();
		}
		get{
			return _level;
		}
	}//Level End

	public int Score {
		set{
			_score = value;
			Save();
		}
		get{
			return _score;
		}
	}//Score End

	public int RateUs {
		set{
			_rateUs = value;
			Save();
		}
		get{
			return _rateUs;
		}
	}//RateUs End
	public int LevelUnlock {
		set{
			_levelUnlock = value;
			Save();
		}
		get{
			return _levelUnlock;
		}
	}//LevelUnlock End
}
