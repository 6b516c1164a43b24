/*
 * Reacts to objects striking the sea by scene index: dead birds are pushed up and, in scenes 2 and
 * 3, destroyed; a player sets PlayerController.gameStop in scenes 1 and 3; bombs are destroyed in
 * scene 3.
 */
using UnityEngine;

public class SeaController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "DeadBird"){
			collision.rigidbody.AddRelativeForce(Vector3.up * 600);
			if(Application.loadedLevel == 2 || Application.loadedLevel == 3)
				Destroy(collision.gameObject);
		}
		if((Application.loadedLevel == 1 || Application.loadedLevel == 3) && collision.gameObject.tag == "Player" ){
			PlayerController.gameStop = true;	
		}
		if (Application.loadedLevel == 3 && collision.gameObject.tag == "Bomb") {
			Destroy (collision.gameObject);
		}
	}
}
