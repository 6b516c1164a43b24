using UnityEngine;

[System.Serializable]
public class FireBullettController : MonoBehaviour {

	//Prefab Bullet Object
	public Rigidbody bullet;
	
// Sound of the Gun
	public AudioClip gunshotsound;
	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {

		
		// Fires one bullet per press, spawned with this object's pose, and none once the game has
		// stopped.
		if(!PlayerController.gameStop)
			if(Input.GetMouseButtonDown(0))
			{
			// Sound of the Gun
			audio.PlayOneShot (gunshotsound);

			Instantiate(bullet,transform.position, transform.rotation);

		}
	}
}
