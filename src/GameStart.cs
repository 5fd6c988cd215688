using UnityEngine;

public class GameStart : MonoBehaviour {
	public GameObject plane,screen;
	void Start () {
		screen.SetActive(true);
		// The scene stays frozen until start() is called.
		Time.timeScale = 0f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void start()
	{
		screen.SetActive(false);
		Time.timeScale = 1f;
	}
}
