/*
 * Runs a level-1 tutorial by showing the panels in Inst one at a time. Each UI handler acts only
 * when count matches its step and nextMsg is true. It then hides the current panel, resumes time,
 * and starts ShowNextMsg. After a delay, ShowNextMsg pauses time and shows the next panel. nextMsg
 * blocks every handler while a delay is pending. The step order is MainPanel (count 1), RacePanel
 * (2), LeftPanel (3), RightPanel (4), then BackPanel (5).
 */
using UnityEngine;
using System.Collections;

public class GameTutorial : MonoBehaviour {
	public GameObject[] Inst;

	public GameObject MsgPanel;
	int count=0;
	bool nextMsg = true;
	public GameObject p2;
	void Start ()
	{
		// The first panel is shown right away, and count becomes 1, so MainPanel is the first
		// handler that passes its check.
		if(Preferences.Instance.Level == 1) 
		{
			Inst[count].SetActive(true);
			count++;
			p2.SetActive(false);
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, which is why each handler sets timeScale to 1 before
	/// starting this delay.
	/// </summary>
	IEnumerator ShowNextMsg(int seconds)
	{
		yield return new WaitForSeconds(seconds);
		if(count!=5)
		{
			Time.timeScale = 0f;
			Inst[count].SetActive(true);
			count ++;
			nextMsg = true;
		}
		else if(count == 5)
		{
			p2.SetActive(true);
			print("level1 complete");
		}
			
	}
	public void MainPanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 1) {
			Debug.Log("Race Panel");
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (1));
				}
	}
	public void RacePanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 2) {
			Debug.Log("Race Panel");
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (5));
				}
	}

	public void BackPanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 5) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (3));
				}
	}
	public void LeftPanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 3) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (5));
				}
	}
	public void RightPanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 4) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (5));
				}
	}
	public void TimePanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 6) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
			Debug.Log("Changed");
						nextMsg = false;
						StartCoroutine (ShowNextMsg (2));
				}
	}
	public void PausePanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 7) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (2));
				}
	}

	public void GoodLuckPanel()
	{
		if (Preferences.Instance.Level == 1 && nextMsg && count == 8) {
						Time.timeScale = 1f;
						Inst [count - 1].SetActive(false);
						nextMsg = false;
						StartCoroutine (ShowNextMsg (2));
				}
	}
}
