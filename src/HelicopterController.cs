using UnityEngine;

[System.Serializable]
public class HelicopterController : MonoBehaviour {
	
	bool moveright;  // Moving Helicopter will start from Left to Right

	public Material[] helicopters;

	// Use this for initialization
	public virtual void Start () {
	
		moveright=true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		//Move the helicopter from left to right and right to left
		float amountToMove;

		// 6 world units per second.
		amountToMove = 6 * Time.deltaTime;
		
		if(moveright==true)
			transform.Translate(Vector3.right * amountToMove);
		else
			transform.Translate(Vector3.left * amountToMove);

		//Left Border move helicopter right
		if(transform.position.x<=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x-6){
			// Sets the material of the first Helicopter-tagged object found. The helicopters array
			// needs two entries: [0] for moving right and [1] for moving left.
			GameObject.FindGameObjectWithTag("Helicopter").renderer.material = helicopters[0];
			float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x-6;
			Vector3 screenposition2 = transform.position;
			
			screenposition2.x =Screenposition;
			transform.position = screenposition2;
			moveright= true;
		}
		//Right Border move helicopter left
		if(transform.position.x>=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x+6){
			GameObject.FindGameObjectWithTag("Helicopter").renderer.material = helicopters[1];
			float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x+6;
			Vector3 screenposition2 = transform.position;
			
			screenposition2.x =Screenposition;
			transform.position = screenposition2;
			moveright = false;
		}



	}
}
