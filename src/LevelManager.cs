/*
 * Sets up a level from the saved level number. Awake activates the matching level object and
 * pauses time. Start then places the player train and its stand at fixed coordinates for levels 1
 * to 6, and closeObjective resumes time. Unity runs Awake before Start, so the level object is
 * active before the train is placed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	public List<GameObject> Levels = new List<GameObject>();
    public GameObject[] storyBoard;
	public Transform[] playerSpown;
	public Transform player;
	public GameObject carcamera,planecamera;
	public GameObject buttons,planecontrols,plane;
	public GameObject sponer,MyTrain,AiTrain,stand;
	public GameObject[] snow;

	void Start () {
		// A level number outside 1 to 6 matches no case, so the train and stand keep their scene
		// positions.
		switch (Preferences.Instance.Level) {
			case 1:
				{
					MyTrain.gameObject.transform.localPosition=new Vector3(1214.5f,0.6f,1000.85f);
					MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,-90f,0f);
					stand.gameObject.transform.localPosition=new Vector3(945.1f,-0.1400146f,1002.85f);
					stand.gameObject.transform.eulerAngles=new Vector3(0f,90f,0f);
				
				}
				break;
			case 2:
				{
				MyTrain.gameObject.transform.localPosition=new Vector3(1127.9f,0.6f,438.8f);
				MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,-66.80927f,0f);
					stand.gameObject.transform.localPosition=new Vector3(936.5f,-0.1400146f,519.5f);
					stand.gameObject.transform.eulerAngles=new Vector3(0f,115.1f,0f);
				}
				break;
			case 3:
				{
				MyTrain.gameObject.transform.localPosition=new Vector3(610.4f,0.6f,742.6f);
				MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,11.04f,0f);
				}
				// Level 3 moves only the train; the stand keeps its scene placement.
				break;
			case 4:
				{
					MyTrain.gameObject.transform.localPosition=new Vector3(1127.9f,0.6f,438.8f);
					MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,-66.80927f,0f);
					stand.gameObject.transform.localPosition=new Vector3(936.5f,-0.1400146f,519.5f);
					stand.gameObject.transform.eulerAngles=new Vector3(0f,115.1f,0f);
				}
				break;
			case 5:
			{
				MyTrain.gameObject.transform.localPosition=new Vector3(1034.6f,0.6f,127.5f);
				MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,-80.4f,0f);
				stand.gameObject.transform.localPosition=new Vector3(828.7f,0.9f,160.2f);
				stand.gameObject.transform.eulerAngles=new Vector3(0f,97.7623f,0f);
				// Levels 5 and 6 switch on the first four snow objects, so snow must hold at least
				// four entries.
				for(int i=0; i<4; i++)
				{
					snow[i].SetActive(true);
				}
			}
			break;
			case 6:
			{
				MyTrain.gameObject.transform.localPosition=new Vector3(189.8f,0.6f,761.6f);
				MyTrain.gameObject.transform.eulerAngles=new Vector3(0f,179.6f,0f);
				stand.gameObject.transform.localPosition=new Vector3(190.8f,-0.9f,600.3f);
				stand.gameObject.transform.eulerAngles=new Vector3(0f,0f,0f);
				for(int i=0; i<4; i++)
				{
					snow[i].SetActive(true);
				}
			}
			break;
		}
	}
	void Awake() 
	{
		// Level numbers start at 1, so level 1 maps to Levels[0]. With 6 entries and level 8, the
		// last entry is shown instead, and time is not paused on that path.
		if(Preferences.Instance.Level <= Levels.Count){
			Levels[Preferences.Instance.Level-1].gameObject.SetActive(true);
			Time.timeScale = 0;
		}
		else{
			Levels[Levels.Count-1].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// StopAllCoroutines stops only coroutines started on this component.
	/// </summary>
	public void closeObjective()
	{
		StopAllCoroutines ();
		Time.timeScale = 1f;
	}
	public void showStory()
	{
	}
}
