using UnityEngine;

[System.Serializable]
public class BalloonController : MonoBehaviour {

	

	/// <summary>
	/// Rise speed in world units per second, drawn in Start as 1 to 4, because the int Random.Range
	/// leaves out its top value.
	/// </summary>
	public int test;
	public Material material;
	public Material birdright;
	public Material birdleft;
	/// <summary>
	/// Drawn in Start as 1 to 9. Values 1 to 4 move the bird up and down, and 5 to 9 move it left
	/// and right.
	/// </summary>
	public int t;
	public bool moveupward;
	public bool movedownward;
	public bool moveleft;
	public bool moveright;
	public Material[] mat;

	[System.NonSerialized]
	static public int BirdsDeads;


	
	// Use this for initialization
	public virtual void Start () {
	
		// Setting the random speed of balloon rise
		test=1;
		test = Random.Range(1,5);
		t = Random.Range(1,10);
		BirdsDeads = 0;
		moveupward = false;
		movedownward = true;

		moveleft=true;
		moveright=false;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Targetting Balloons
		if(transform.tag=="TargetBirds"){
			if(t<5){
				float amountToMove;
			
				amountToMove = test * Time.deltaTime;
				// The edge checks below always set each pair of flags to opposite values, so
				// exactly one branch moves the bird.
				if(moveupward==false)
					transform.Translate(Vector3.down* amountToMove);
				else
				if(movedownward==false)
					transform.Translate(Vector3.up* amountToMove);
			}
			else if(t>=5){
				float amountToMove;
			
				amountToMove = test * Time.deltaTime;
				if(moveright==false)
					transform.Translate(Vector3.left* amountToMove);
				else
				if(moveleft==false)
					transform.Translate(Vector3.right* amountToMove);
			}
		}

		

		// Level 1 Check the boundaries of Balloon moment
		if(transform.position.y<=1&&gameObject.tag!="DeadBird"){
			// Floor at world y 1. Dead birds are left out so they can fall below it.
			int Screenposition =1;
			Vector3 screenposition2 = transform.position;
			
			screenposition2.y =Screenposition;
			transform.position = screenposition2;
			moveupward = true;
			movedownward = false;
		}
		else
		if(transform.position.y>=Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y){
			//Ensure Balloons do not go above the screen  
			float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y;
			
			Vector3 screenposition2 = transform.position;
			
			screenposition2.y =Screenposition;
			transform.position = screenposition2;
			moveupward = false;
			movedownward = true;
		}

		// Level 1 - Moving Balloon Left to Right and Right to Left, also Preventing the Object moving out of the screen
		if(Application.loadedLevel==1){
			// Left stop is 17 units in from the screen edge. With the screen spanning x -13.3 to
			// 13.3, that is 3.7.
			if(transform.position.x<=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+17&&gameObject.tag!="DeadBird"){
				transform.renderer.material =birdright;
				
				float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+17;
				
				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
				moveright = true;
				moveleft = false;
			}
		}
		// level 2 and 3 Moving Balloon Left to Right and Right to Left, also Preventing the Object moving out of the screen
		else if(Application.loadedLevel==2||Application.loadedLevel==3){
			// Ensure Balloons do not go far left and show their tail and Located properly	
			if(transform.position.x<=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+4&&gameObject.tag!="DeadBird"){
				transform.renderer.material =birdright;
				
				float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x+4;
				
				Vector3 screenposition2 = transform.position;
				screenposition2.x =Screenposition;
				transform.position = screenposition2;
				moveright = true;
				moveleft = false;
			}
		}
			
		// Ensure Balloons do not go Right Side of the Screen
		if(transform.position.x>=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x){
			transform.renderer.material =birdleft;
			
			float Screenposition =Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
			
			Vector3 screenposition2 = transform.position;
			
			screenposition2.x =Screenposition;
			transform.position = screenposition2;
			moveleft = true;
			moveright = false;
		}
	}

	public virtual void OnCollisionEnter (Collision collision) {

		// Collision between bullet and Balloon
		if(collision.gameObject.tag=="Bullet"){
			// The tag changes only at the end, so a second hit on the same bird finds DeadBird and
			// is not counted.
			if(transform.tag!="DeadBird")
				BirdsDeads++;
			// New Bird image (looks dead) and Fall bird down - Level 2 - Don't show the Balloon anymore
			gameObject.renderer.material =material;
		
			Vector3 scale;
			scale = gameObject.transform.localScale;
			
			scale.x = 0.6f;
			scale.y = 1;
			gameObject.transform.localScale = scale;
			
			Vector3 position;
			position = gameObject.transform.position;
			
			position.z = 4;
			
			gameObject.transform.position = position;
			
			
			// Gravity takes over so the bird falls. The DeadBird tag also takes it out of the
			// floor clamp.
			gameObject.rigidbody.isKinematic =false;
			gameObject.rigidbody.useGravity =true;
			transform.tag ="DeadBird";
			Destroy(collision.gameObject);
			
		}
		
	}
}
