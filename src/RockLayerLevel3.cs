using UnityEngine;

public class RockLayerLevel3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "DeadBird") {
			collision.rigidbody.isKinematic = true;
			collision.transform.position = new Vector3(collision.transform.position.x, collision.transform.position.y, 5);
		}
	}
}
