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
			mouseCube = GameObject.FindWithTag("MousePointer");

			transform.LookAt(mouseCube.transform,transform.up);

			int rotYep;
			rotYep = 0;
			Quaternion bargunRotX;


			bargunRotX = transform.rotation;
			float posrot;
			bargunRotX.x = posrot = rotYep;
			transform.rotation = bargunRotX;

			
			int rotYep2;
			rotYep2 = 0;
			Quaternion bargunRotY;
			
			bargunRotY = transform.rotation;
			float posrot2;
			bargunRotY.y = posrot2 = rotYep2;
			transform.rotation = bargunRotY;
			
			
		}
	}

	
	
	public virtual void LateUpdate () {

		//Gun Clamping the Rotation by limiting the angle max and min set here.
		
		MinClamp=150;
		
		
		MaxClamp=250;


		Vector3 TransDegree;
		
		TransDegree = new Vector3(0,0,Mathf.Clamp(transform.rotation.eulerAngles.z,MinClamp,MaxClamp));
			
		
		Quaternion barGun;

		
		barGun = transform.rotation;



		barGun.eulerAngles = TransDegree;

		transform.rotation = barGun;


	



	}
	
	public virtual void OnGUI () 
	{
		GUI.color = Color.red;
	}
}
