/*
 * Controls one parking level from the player vehicle. It counts down timever on screen and ends
 * the level when time runs out, or, on level 6, when the vehicle touches objects tagged "over" or
 * "tarren". Entering "P2" starts LevelComplete, which waits two seconds, pauses the game, shows
 * the complete panel and may unlock the next level. Button methods resume, pause, retry, return to
 * the menu or advance the level. Ads are shown unless the remove-ads flag is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class parking : MonoBehaviour {
	private Animator animator;
	public GameObject drumtruck,drum, garbage;
	public Transform cam;
	public GameObject levelcomplete,levelfailed,pause,btnNext;
	public float timever;
	public Text timetext;
	public GameObject arrow1,arrow2,cover,mudd;
	public bool end;
	public bool complete;
	public bool failed;
	int levelUnlock;
	bool nextring=true, nextstar=true;
	void Start () {
		end = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		pause.SetActive(false);
		levelfailed.SetActive (false);
		levelcomplete.SetActive (false);
		ConsoliAds.Instance.HideBanner();
		// Cached at start, so LevelComplete compares against the unlock value from before this
		// run.
		levelUnlock = Preferences.Instance.LevelUnlock;
	}

	void Update () {
		timever -= Time.deltaTime;
		
		// The cast applies before the division: timever 75.6 becomes 75, giving 1 minute and 15
		// seconds, shown as 01:15.
		int minutes = (int)timever / 60;
		int seconds = (int)timever % 60; 
		if(timever > 0){
			timetext.text=string.Format("{0:00}:{1:00}",minutes,seconds);
			
		}else if(!end){
			// end makes the timeout call GameOver only once, although collisions can still call
			// it.
			end = true;
			GameOver();
		}
		// The red color is never reset during the level.
		if(timever<10){
			timetext.color=Color.red;
		}
	}
	void OnCollisionEnter(Collision col)
	{		if(col.gameObject.tag == "tarren" && Preferences.Instance.Level==6)
		{
			
			GameOver();
		}
		}
	void OnTriggerEnter(Collider collider) 
	{
		if (collider.gameObject.name == "P1")
		{
			
		}
		if(collider.gameObject.name == "P2")
		{
			StartCoroutine(LevelComplete());
		}
		if(collider.gameObject.tag == "over" && Preferences.Instance.Level==6)
			{print ("over");
			GameOver();
		}
			if(collider.gameObject.tag == "tarren" && Preferences.Instance.Level==6)
			{
				print ("treen");
				GameOver();
			}
	}
	IEnumerator nextringok()
	{
		yield return new WaitForSeconds(2);
		nextring=true;
		print("inner"+nextring);
	}
	IEnumerator nextstarok()
	{
		yield return new WaitForSeconds(2);
		nextstar=true;
		
	}
	IEnumerator LateGamePause2() 
	{
		yield return new WaitForSeconds(4);
		drumtruck.SetActive (false);
		mudd.SetActive (false);
		drum.SetActive (true);
		this.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		cam.transform.localEulerAngles = new Vector3 (0, 0, 0);
		arrow1.SetActive(false);
		arrow2.SetActive(true);
		cover.SetActive (true);
	}
	IEnumerator LevelComplete()
	{
		// WaitForSeconds runs on scaled time, so pausing during these two seconds delays
		// completion until the game resumes.
		yield return new WaitForSeconds(2);
		Time.timeScale = 0f;
		if (Preferences.Instance.Level == 6) {
						btnNext.SetActive (false);
				}
		AudioListener.pause = false;
		AudioListener.volume = 0f;
		levelcomplete.SetActive (true);
		print("out "+Preferences.Instance.Level+"  "+levelUnlock);
		// The unlock happens only when finishing the highest unlocked level, and the cap stops
		// LevelUnlock past 7: finishing level 6 at unlock 6 sets it to 7.
		if (Preferences.Instance.Level == levelUnlock) {
			print("in "+Preferences.Instance.Level);
			if(Preferences.Instance.Level<7){
				Preferences.Instance.LevelUnlock++;}
		}
		if(!PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS))
			ConsoliAds.Instance.ShowSequence(2);
	}
	public void GameOver()
	{
		levelfailed.SetActive (true);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
		if(!PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS))
			ConsoliAds.Instance.ShowSequence(2);
	}
	public void Retry () {
		Time.timeScale = 1f;
		// Reloading the scene keeps the Preferences singleton, because it is static and not tied
		// to the scene.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void MenuBtn () {
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}
	public void resume () {
		Time.timeScale = 1f;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		pause.SetActive(false);
	}
	
	public void Pausebtn () {
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
		pause.SetActive(true);
		if(!PlayerPrefsX.GetBool(AppConstants.REMOVE_ADS))
			ConsoliAds.Instance.ShowSequence(2);
	}
	
	public void NextLevel () {
		Time.timeScale = 1f;
		
		// The Level setter saves immediately, and the reloaded scene reads the new level in
		// LevelManager.Awake.
		Preferences.Instance.Level++;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void WatchVideo()
	{
		Debug.Log("Watch Video Called");
	}
	void OnSuperSonicRewardedVideoAdReward(int amount)
	{
	}
}
