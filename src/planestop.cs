using UnityEngine;

public class planestop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collider)
	{
		// Exact name match. Entering it raises the mass to 100.
		if (collider.gameObject.name == "planestopcolider")
				{
						transform.GetComponent<Rigidbody>().mass = 100;
			
				}
	}
	void OnCollisionEnter(Collision coll)
	{
	}
}
