/*
 * When a collider named "P1" enters the trigger, shows the real car1 and the finish object and
 * swaps car2 for its dummy; a collider named "P2" causes no change.
 */
using UnityEngine;

public class carparking : MonoBehaviour {
	public GameObject car1,car1dummy;
	public GameObject car2,car2dummy;
	public GameObject finish;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collider) 
	{

		if (collider.gameObject.name == "P1")
		{
			car2dummy.SetActive(true);
		car2.SetActive(false);
			car1dummy.SetActive(false);
			car1.SetActive(true);
			finish.SetActive(true);
		}
		if(collider.gameObject.name == "P2")
		{
			
		}
		
	}
}
