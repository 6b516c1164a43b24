/*
 * Shows a profile form whose first name, last name and age fields are redrawn on every GUI pass,
 * with the names prefilled in Start from the saved "CurrentPlayerDetails" preference. Pressing
 * save runs ValidationText, which puts a prompt into any empty field and saves only when all three
 * hold other text. On success it stores the first and last name joined by one space and loads
 * scene 4. The age is checked but never stored.
 */
using UnityEngine;

public class ProfileScreen : MonoBehaviour {
	
	public bool textboxFilled;
	public string playerFirstName;
	public string playerLastName;
	public string playerAge;

	public GUISkin mySkin;
	public GUISkin mySkin2;

	// Use this for initialization
	void Start () {
		textboxFilled = true;
		if (PlayerPrefs.HasKey ("CurrentPlayerDetails")) {
			string profileDetails = PlayerPrefs.GetString ("CurrentPlayerDetails");
			// Splits on single spaces, so "Ann Lee Roe" gives first name "Ann", and the last name
			// ends as "Roe" because each later part overwrites it.
			string[] name = profileDetails.Split (" "[0]);
			for (int i = 0; i < name.Length; i++) {
				if (i == 0)
					playerFirstName = name [i];
				else
					playerLastName = name [i];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ValidationText(){
		textboxFilled = true;
		// A field still showing its prompt counts as empty, so pressing save again cannot save the
		// prompt text itself.
		if (playerFirstName == string.Empty || playerFirstName == "Enter First Name") {
			playerFirstName = "Enter First Name";
			textboxFilled = false;
		}
		if (playerLastName == string.Empty || playerLastName == "Enter Last Name") {
			textboxFilled = false;
			playerLastName = "Enter Last Name";
		}
		if (playerAge == string.Empty || playerAge == "Enter Age") {
			textboxFilled = false;
			playerAge = "Enter Age";
		}
		if (textboxFilled) {
			PlayerPrefs.SetString ("CurrentPlayerDetails", playerFirstName + " " + playerLastName);
			Application.LoadLevel(4);
		}
	}

	void OnGUI(){
		GUI.skin = mySkin;
		GUI.Label (new Rect (Screen.width / 3+35, 40, 250, 70), "Profile Details");
		GUI.skin = mySkin2;
		GUI.Label (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 30, 250, 70), "First Name");
		// Each field accepts at most 25 characters.
		playerFirstName = GUI.TextField (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 50, 200, 30), playerFirstName, 25);
		GUI.Label (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 100, 250, 70), "Last Name");
		playerLastName = GUI.TextField (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 120, 200, 30), playerLastName, 25);
		GUI.Label (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 170, 250, 70), "Age");
		playerAge = GUI.TextField (new Rect (Screen.width / 3 + 40, Screen.height / 6 + 190, 200, 30), playerAge, 25);
		if (GUI.Button (new Rect (Screen.width / 3 + 20, Screen.height / 6 + 290, 250, 70), "Save Profile Details")) {
			ValidationText();
		}
		if (GUI.Button (new Rect (Screen.width / 3 + 20, Screen.height - 120, 250, 30), "Main Menu")) {
			Application.LoadLevel (4);
		}
	}
}
