/*
 * Controls the player in one level: it moves and jumps the player within the camera view, counts a
 * level timer down, and ends the level when the timer hits zero, a "Bomb" is touched or no
 * "TargetBirds" object remains. Update freezes time once the static gameStop is set. OnGUI then
 * adds this level's count to the run total once and draws the completed or Game Over panel. Its
 * buttons load the next or same scene or the menu, keeping scores in PlayerPrefs under
 * "CurrentScore" and per-player slot keys.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool PlayerJump;
	/// <summary>
	/// Static, so every instance shares it; Start sets it true and MovePlayer only moves sideways
	/// while it holds.
	/// </summary>
	public static bool movePlayer;

	public int startTimer;

	public GameObject BirdGameObjectParent;
	/// <summary>
	/// Set by the timer reaching zero, a Bomb collision or no TargetBirds left; Update and OnGUI
	/// both read it.
	/// </summary>
	public static bool gameStop;
	/// <summary>
	/// Reset to true in Start; Update clears it if any TargetBirds child is still present when play
	/// stops, which selects the Game Over panel.
	/// </summary>
	public bool hitAllBirds;
	public int LevelsCompleted;
	public bool setScore;
	/// <summary>
	/// Grows by the number of remaining TargetBirds children on every frame while stopped, not
	/// once.
	/// </summary>
	public int count;
	/// <summary>
	/// Static, so it carries across scene loads; only loading scene 1 resets it to 0, SetTotalScore
	/// adds to it and EditTotalScore subtracts.
	/// </summary>
	public static int BirdsDeadCount;

	public GUISkin Skin1;
	public GUISkin Skin2;
	public GUISkin Skin3;

	public int totalscore;

	public GUISkin BoxTitle;
	public GUISkin BoxTitle2;

	public GUISkin Skin4;
	public GUISkin Skinlbl;
	// Use this for initialization
	void Start () {
		movePlayer = true;
		setScore = false;
		// Calls Timer after one second and then every second; from 10 it reaches 0 after about ten
		// calls, which Update turns into gameStop.
		InvokeRepeating ("Timer", 1, 1);
		gameStop = false;
		hitAllBirds = true;
		// Scene 1 starts a run, so it clears the carried dead-bird total and CurrentScore; other
		// scene indexes leave LevelsCompleted at 0 and startTimer at its Inspector value.
		if (Application.loadedLevel == 1) {
			LevelsCompleted = 1;
			startTimer = 10;
			BirdsDeadCount = 0;
			if (PlayerPrefs.HasKey ("CurrentScore"))
				PlayerPrefs.SetInt ("CurrentScore", 0);
		} else if (Application.loadedLevel == 2) {
			LevelsCompleted = 2;
			startTimer = 10;
		} else if (Application.loadedLevel == 3) {
			LevelsCompleted = 3;
			startTimer = 10;
		}
	}
	
	// Update is called once per frame
	void Update () {
		MovePlayer ();
		if (startTimer == 0) {
			gameStop = true;
		}
		// Stopping sets time scale to 0 and cancels Timer; the child scan repeats every frame
		// while stopped.
		if (gameStop) {
			Time.timeScale = 0;
			CancelInvoke ("Timer");
			foreach (Transform child in BirdGameObjectParent.transform) {
				if(child.gameObject.tag == "TargetBirds"){
					count++;
					hitAllBirds = false;
				}
			}
		} else {
			Time.timeScale = 1;
			// No object tagged TargetBirds exists anywhere, so the level ends with hitAllBirds
			// still true and OnGUI shows the completed panel.
			if(GameObject.FindGameObjectWithTag("TargetBirds") == null){
				gameStop = true;
				Time.timeScale = 0;
			}
		}
	}

	void Timer(){
		startTimer -= 1;
	}

	void MovePlayer(){
		// One jump per landing: PlayerJump is cleared only in OnCollisionEnter.
		if(Input.GetKeyDown("space") && !PlayerJump){
			transform.rigidbody.AddRelativeForce(Vector3.up * 400); 
			PlayerJump = true;
		}
		if (movePlayer == true) {
			float moveH;
			// Moves up to 20 world units per second, scaled by frame time.
			moveH = Input.GetAxis("Horizontal") * 20 * Time.deltaTime;

			transform.Translate(Vector3.right * moveH);
			// Screen pixel (0,0) projected through the main camera gives the left edge, and the
			// player is held 1.3 units inside it; with the edge at x = -10, a player at -9.5 is
			// moved to -8.7. Because this is an else-if chain, at most one of the left, right and
			// top clamps applies per frame.
			if(!(transform.position.x > (Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 1.3f))){
				transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 1.3f, transform.position.y, transform.position.z);
			} else if(!(transform.position.x < (Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 1.3f))){
				transform.position = new Vector3((Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 1.3f), transform.position.y, transform.position.z);
			} else if(!(transform.position.y < (Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y - 1.3f))){
				transform.position = new Vector3(transform.position.x, Camera.main.ScreenToWorldPoint(new Vector3 (0, Screen.height, 0)).y - 1.3f, transform.position.z);
			}
		}
	}

	void OnCollisionEnter (Collision collision) {
		// Touching anything but SeaLayer or TargetBirds counts as landing and re-enables the jump.
		if(collision.gameObject.tag != "SeaLayer" && collision.gameObject.tag != "TargetBirds")
			PlayerJump = false;
		if (collision.gameObject.tag == "Bomb") {
			gameStop = true;	
		}
	}

	/// <summary>
	/// Collects the values under keys "1" to "5" in order, deletes those keys, appends
	/// CurrentScore, reverses and rewrites keys from "1". With "1"=a, "2"=b and current c, the
	/// array [a,b,c] becomes [c,b,a], and the loop writes "1"=c and "2"=b only.
	/// </summary>
	void SaveTotalScore(){
		int i;
		UnityScript.Lang.Array scores = new UnityScript.Lang.Array ();
		for (i = 1; i <= 5; i++) {
			if (PlayerPrefs.HasKey (i.ToString ())) {
				scores.Push (PlayerPrefs.GetInt (i.ToString ()));
				PlayerPrefs.DeleteKey (i.ToString ());
			}
		}
		scores.Push (PlayerPrefs.GetInt ("CurrentScore"));
		scores.Reverse ();
		for(i=1; i<=scores.length-1; i++){
			PlayerPrefs.SetInt(i.ToString(), (int)scores[i-1]);
		}
	}

	/// <summary>
	/// "&lt;name&gt; Slots" holds how many slots a player has and "&lt;name&gt; Slot&lt;n&gt;"
	/// holds each score. With Slots=2, Slot1=5 and Slot2=8, a score of 8 writes nothing, while 6
	/// sets Slots=3 and Slot3=6.
	/// </summary>
	void SaveData(){
		int score;
		score = PlayerPrefs.GetInt ("CurrentScore");
		if (!PlayerPrefs.HasKey (PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slots")) {
			PlayerPrefs.SetInt (PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slots", 1);
			SaveScore(1, score);
		} else {
			int slot = PlayerPrefs.GetInt (PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slots");
			bool hasPlayerScore;
			hasPlayerScore = false;
			for(int i=0; i<slot; i++){
				if(PlayerPrefs.GetInt(PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slot" + (i+1)) == score)
					hasPlayerScore = true;
			}
			if(hasPlayerScore == false){
				int slotNumber = PlayerPrefs.GetInt (PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slots");
				PlayerPrefs.SetInt (PlayerPrefs.GetString ("CurrentPlayerDetails")+" Slots", slotNumber+1);
				SaveScore(slotNumber+1, score);
			}
		}
	}

	void SaveScore(int slot, int playerScore){
		// Copies the current player's name into "PlayerName", then builds the slot key from that
		// copy.
		PlayerPrefs.SetString ("PlayerName", PlayerPrefs.GetString ("CurrentPlayerDetails"));
		string Playername;
		Playername = PlayerPrefs.GetString ("PlayerName");
		PlayerPrefs.SetInt (Playername + " Slot" + slot, playerScore);

	}

	void OnGUI(){
		GUI.skin = Skin2;
		GUI.Label(new Rect(10, 70, 1000, 1000), "Time Left: " + startTimer + "s");
		GUI.Label(new Rect(10, 90, 1000, 1000), "Birds Hitted: " + BalloonController.BirdsDeads + " birds.");
		GUI.skin = Skin4;
		GUI.Label(new Rect(10, 120, 1000, 1000), "Player: " + PlayerPrefs.GetString ("CurrentPlayerDetails"));
		if (LevelsCompleted == 1) {
			GUI.skin = Skin1;
			GUI.Label (new Rect (10, 10, 1000, 1000), "LEVEL 1");
		} else if (LevelsCompleted == 2) {
			GUI.skin = Skin1;
			GUI.Label (new Rect (10, 10, 1000, 1000), "LEVEL 2");
		} else if (LevelsCompleted == 3) {
			GUI.skin = Skin1;
			GUI.Label (new Rect (10, 10, 1000, 1000), "LEVEL 3");
		}
		// OnGUI runs several times per frame, so setScore makes SetTotalScore add this level's
		// count only once.
		if (gameStop) {
				if(setScore == false){
					SetTotalScore ();
					setScore = true;
				}
				if (LevelsCompleted == 1) {
					if (hitAllBirds) {
						GUI.skin = BoxTitle;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Level 1 Completed");
						GUI.skin = Skinlbl;
						GUI.Label (new Rect (Screen.width / 3+30, Screen.height / 6 + 50, 350, 200), "Congratulations! You've targeted all birds in Level "+LevelsCompleted);
						GUI.skin = Skin3;
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 120, 250, 70), "Start Level 2")) {
							Application.LoadLevel (2);
						}
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							// A zero CurrentScore is not stored; scene 4 loads either way.
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					} else {
						GUI.skin = BoxTitle2;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Game Over");
						GUI.skin = Skin3;
						GUI.Label (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 50, 250, 70), "You've targeted " + totalscore + " birds.");
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 120, 250, 70), "Start Level 1")) {
							// Undoes what SetTotalScore added before a retry. If level 1 left 5
							// and level 2 added 3 for a total of 8, retrying level 2 sets the
							// total and CurrentScore back to 5.
							EditTotalScore ();
							Application.LoadLevel (1);
						}
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					}
				} else if (LevelsCompleted == 2) {
					if (hitAllBirds) {
						GUI.skin = BoxTitle;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Level 2 Completed");
						GUI.skin = Skinlbl;
						GUI.Label (new Rect (Screen.width / 3+30, Screen.height / 6 + 50, 350, 200), "Congratulations! You've targeted all birds in Level "+LevelsCompleted);
						GUI.skin = Skin3;
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 120, 250, 70), "Start Level 3")) {
							Application.LoadLevel (3);
						}
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					} else {
						GUI.skin = BoxTitle2;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Game Over");
						GUI.skin = Skin3;
						GUI.Label (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 50, 250, 70), "You've targeted " + totalscore + " birds.");
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 120, 250, 70), "Start Level 2")) {
							EditTotalScore ();
							Application.LoadLevel (2);
						}
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					}
				} else if (LevelsCompleted == 3) {
					if (hitAllBirds) {
						GUI.skin = BoxTitle;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Level 3 Completed");
						GUI.skin = Skinlbl;
						// The last level offers only Main Menu, with no next-level button.
						GUI.Label (new Rect (Screen.width / 3+30, Screen.height / 6 + 50, 350, 200), "Congratulations! You've targeted all birds in all Levels.");
						GUI.Label (new Rect (Screen.width / 3+30, Screen.height / 6 + 70, 350, 200), "You win the Game!!");
						GUI.skin = Skin3;
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					} else {
						GUI.skin = BoxTitle2;
						GUI.Box (new Rect (Screen.width / 3, Screen.height / 6, 400, 300), "Game Over");
						GUI.skin = Skin3;
						GUI.Label (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 50, 250, 70), "You've targeted " + totalscore + " birds.");
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 120, 250, 70), "Start Level 3")) {
							EditTotalScore ();
							Application.LoadLevel (3);
						}
						if (GUI.Button (new Rect (Screen.width / 3 + 70, Screen.height / 6 + 200, 250, 70), "Main Menu")) {
							if(PlayerPrefs.GetInt("CurrentScore") != 0)
								SaveData ();
							Application.LoadLevel (4);
						}
					}
				}
			
		}
	}

	/// <summary>
	/// Adds BalloonController.BirdsDeads to the carried total and stores the sum as CurrentScore.
	/// </summary>
	public void SetTotalScore(){
		BirdsDeadCount += BalloonController.BirdsDeads;
		totalscore = BirdsDeadCount;
		PlayerPrefs.SetInt ("CurrentScore", totalscore);
	}

	/// <summary>
	/// Mirrors SetTotalScore, so it must read the same BalloonController.BirdsDeads value that
	/// SetTotalScore added.
	/// </summary>
	public void EditTotalScore(){
		BirdsDeadCount -= BalloonController.BirdsDeads;
		totalscore = BirdsDeadCount;
		PlayerPrefs.SetInt ("CurrentScore", totalscore);
	}
}
