using UnityEngine;

[System.Serializable]
public class BullettController : MonoBehaviour {

	public int bulletSpeed;
	// Use this for initialization
	public virtual void Start () {



	}
	
	// Update is called once per frame
	public virtual void Update () {


		float amountToTransform;

		// Scaling by deltaTime makes bulletSpeed units per second, not per frame.
		amountToTransform = this.bulletSpeed * Time.deltaTime;
		
		transform.Translate(Vector3.up * amountToTransform);

	}
}
