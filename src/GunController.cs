using UnityEngine;

[System.Serializable]
public class GunController : MonoBehaviour {
	//When the gun rotates, limit the rotation
	GameObject mouseCube;
	bool RotateGun;

	float MinClamp;
	float MaxClamp;
	// Use this for initialization
	
	[System.NonSerialized]
	static bool FireBullet;
	public virtual void Start () {

		RotateGun = true; 

		FireBullet = true;
	}

	
	// Update is called once per frame
	public virtual void Update () {

		
		// Rotation the Gun and make sure that the Bullet follows his Rotation using the Empty Gameobject
		if(!PlayerController.gameStop)
		{
			// Needs an object tagged MousePointer in the scene.
			mouseCube = GameObject.FindWithTag("MousePointer");

			transform.LookAt(mouseCube.transform,transform.up);

			Quaternion gunRotationX;


			gunRotationX = transform.rotation;
			// Zeroing the x and y parts keeps only the turn about z from LookAt.
			gunRotationX.x = 0;
			transform.rotation = gunRotationX;

			
			Quaternion gunRotationY;
			
			gunRotationY = transform.rotation;
			gunRotationY.y = 0;
			transform.rotation = gunRotationY;
			
			
		}
	}

	
	
	public virtual void LateUpdate () {

		//Gun Clamping the Rotation by limiting the angle max and min set here.
		
		MinClamp=150;
		
		
		MaxClamp=250;


		Vector3 clampedAngles;
		
		// Runs after Update, so it limits the aim just set. eulerAngles.z lies in 0 to 360 and is
		// held to 150 to 250: 300 becomes 250 and 10 becomes 150.
		clampedAngles = new Vector3(0,0,Mathf.Clamp(transform.rotation.eulerAngles.z,MinClamp,MaxClamp));
			
		
		Quaternion gunRotation;

		
		gunRotation = transform.rotation;



		gunRotation.eulerAngles = clampedAngles;

		transform.rotation = gunRotation;


	



	}
	
	public virtual void OnGUI () 
	{
		GUI.color = Color.red;
	}
}
