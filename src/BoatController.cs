/*
 * Moves a boat sideways with the horizontal input axis once a "Player"-tagged body lands on it,
 * and keeps it between a tagged rock border and a screen edge on levels 1 and 3. Update calls
 * MoveBoat every frame, and MoveBoat stops steering when the rider's whole-number height differs
 * from the height recorded at the collision. The limit checks also write the static
 * PlayerController.movePlayer flag: false while the boat is pinned at a limit, true otherwise.
 */
using UnityEngine;

[System.Serializable]
public class BoatController : MonoBehaviour {

	public int moveSpeed;
	
	public bool moveBoat;

	public Rigidbody player;
	/// <summary>
	/// The rider's y, truncated to an int at the moment of contact, is compared every frame to tell
	/// whether it has left the boat.
	/// </summary>
	public int positionYCollision;

	public float amountToMoveHorizontally;

	public GameObject rockborderline;

	// Use this for initialization
	public virtual void Start () {

		moveBoat = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		MoveBoat();


	
	}

	public virtual void MoveBoat()
	{
		// Looked up by tag on every frame; the level 1 and level 3 limits read its x.
		rockborderline = GameObject.FindWithTag("BoatRockBorder");
		
		int posY;
		posY = 0;

		if(player!=null)
		posY = (int)(player).transform.position.y ;

		// Truncation lets small bobbing keep the boat steerable: y 3.2 and 3.9 both give 3, but
		// 4.1 gives 4 and stops steering until the next collision.
		if(player!=null && posY!=positionYCollision)

			moveBoat = false;
		
		if(moveBoat)
		{
			amountToMoveHorizontally = Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime;
			//When the Ship hits the Border rock, don't let the player move any longer, Only float side to side
			//Border
			
			transform.Translate(Vector3.right * amountToMoveHorizontally);
		}


		//Level 1 Boat constraits of rock border and screen
		if(Application.loadedLevel==1){
			// On level 1, x stays within [border x + 2.4, right screen edge - 2]; for example, a
			// border at -10 pins the boat at -7.6.
			if(transform.position.x<(rockborderline).transform.position.x+2.4f){
				PlayerController.movePlayer = false;
				
				float Screenposition =(rockborderline).transform.position.x+2.4f;
				
				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
			}
			else
			if(transform.position.x>Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-2){
				PlayerController.movePlayer = false;
				
				float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x-2;
				
				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
			}
			else
				PlayerController.movePlayer =true;
		}


		//Level 3 Boat constraits of rock border and screen
		if(Application.loadedLevel==3){
			// Level 3 mirrors level 1: the rock border limits the right side, and the left screen
			// edge + 3 limits the left.
			if(transform.position.x>(rockborderline).transform.position.x){
				PlayerController.movePlayer = false;

				float Screenposition =(rockborderline).transform.position.x;

				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
			}
			else
			if(transform.position.x<Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+3){
				PlayerController.movePlayer = false;
			
				float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+3;
			
				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
			}
			else
			PlayerController.movePlayer =true;
		}

	
	}
    
// Add Collider between Boat and Helicopters

	public virtual void OnCollisionEnter (Collision collision) {

		if(collision.gameObject.tag=="Player")
		{	
			// A new contact stores the rider and its height and turns steering back on.
			player = collision.gameObject.rigidbody;
			positionYCollision = (int)(player).transform.position.y;
			
			moveBoat = true;
		}
		
	}
}
