/*
 * Draws the main menu with immediate-mode GUI on every pass. Start Game and Past High Scores need
 * the "CurrentPlayerDetails" preference; without it they set showError, and the warning then stays
 * on screen.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScreen : MonoBehaviour {
	public bool showError;

	public GUISkin mySkin;
	public GUISkin mySkin2;
	
	

	// Use this for initialization
	public virtual void Start () {
		showError=false;
	}
	
	// Update is called once per frame
	public virtual void Update () {


	}



	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.Label (new Rect (Screen.width/3+10,40, 300, 70), "Hunting Game");	


		GUI.skin = mySkin2;

        if (GUI.Button (new Rect (Screen.width/3+20,170,250,70), "Start Game"))
		{
			GUI.Label (new Rect (Screen.width/3+40,30, 250, 70), "Please Store your Profile!");	

			if(PlayerPrefs.HasKey("CurrentPlayerDetails")==false)
				showError= true;
			else
				Application.LoadLevel(1);

		}
	    
	    

		if (GUI.Button (new Rect (Screen.width/3+20,270,250,70), "Profile Settings"))
		{
			// Profile Settings reloads scene 0 with no profile check.
			Application.LoadLevel(0);
		}

		if (GUI.Button (new Rect (Screen.width/3+20,370,250,70), "Past High Scores"))
		{			
			if(PlayerPrefs.HasKey("CurrentPlayerDetails")==false)
				showError= true;
			else
				Application.LoadLevel(5);
		}

		// showError is never reset here, so the warning persists until the scene reloads.
		if(showError)
			GUI.Label (new Rect (Screen.width/3+40,70, 250, 70), "Please Store your Profile!");	
		
    }
}
