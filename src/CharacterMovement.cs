/*
 * Moves an AI car forward through a CharacterController every frame and turns it by a random 90
 * degrees whenever a ray ahead hits a collider; when the player enters its trigger, the car is
 * replaced by a prefab spawned at the same spot.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	
	private CharacterController controller;
	private Transform myTransform;
	private RaycastHit hit;
	public int rayRange = 20;
	public float moveSpeed = 5.0F;
	public GameObject prefab;
	bool collided;

	void Start () {
		controller = GetComponent <CharacterController>();
		myTransform = transform;
		// Random.Range with integers excludes the upper bound, so rand1 is 0 to 3, and case 3
		// keeps the spawn heading.
		int rand1 = Random.Range(0, 4);

		if(rand1 == 0){
			myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y+90, 0);
		}else if(rand1 == 1){
			myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y-90, 0);
		}else if(rand1 == 2){
			myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y+180, 0);
		}else if(rand1 == 3){
			myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		}
	}
	
	void Update () {
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position + (transform.up * 0.2f), forward, Color.red);
		controller.Move(forward * moveSpeed * Time.deltaTime);

		// The ray starts 0.2 units above the pivot and is checked every frame, so a car still
		// facing a collider within rayRange turns again on the next frame until the path ahead is
		// clear.
		if(Physics.Raycast(transform.position + (transform.up * 0.2f), forward, out hit, rayRange)){
			if(hit.collider != null){
				int rand = Random.Range(0, 2);
				if(rand == 0){
					myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y + 90, 0);
				}else{
					myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y -90, 0);
				}
			}
		}
	}

	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.tag == "Player" && !collided){
			Debug.Log("Car Collides !");
			// The flag stops a second player trigger in the same frame from spawning a second
			// prefab; Destroy takes effect at the end of the frame, so the position is still
			// readable on the next line.
			collided = true;
			Destroy(this.gameObject);
			GameObject.Instantiate(prefab, this.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
		}
	}
}
