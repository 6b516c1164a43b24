/*
 * On every OnGUI pass, reads the current player's name and slot count from PlayerPrefs and
 * collects the integer stored under each "<name> SlotN" key, with N starting at 1. It sorts the
 * scores highest first and lists them 40 pixels apart from y 110.
 */
using UnityEngine;

[System.Serializable]
public class PastHighScoresScreen : MonoBehaviour {

	public bool scoreColorSet;
	public string playerName;
	public GUISkin mySkin;
	public GUISkin mySkin2;
	// Use this for initialization
	public virtual void Start () {
	
		scoreColorSet =false;

	}
	
	// Update is called once per frame
	public virtual void Update () {


	}

    public virtual void GetScore()
    {
       

    }

    [Boo.Lang.DuckTypedAttribute()]	 
    public virtual object  DescendingNumberSort (object a, object b) {
		// Returns b - a, so larger scores sort first: with a=5 and b=9 the result is 4, which puts
		// 9 before 5.
		return Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", b, a);
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		
        GUI.Label (new Rect (Screen.width/3+10,40, 300, 70), "Past High Scores");	

		
		UnityScript.Lang.Array scores =  new UnityScript.Lang.Array();
		
		
		int scorePos;
		scorePos = 110;
		
		playerName =  PlayerPrefs.GetString("CurrentPlayerDetails");
		// If the slot-count key is missing, GetInt gives 0 and no scores are listed.
		int numSlots =  PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentPlayerDetails")+" Slots");
		int i = 0;
		while (i < numSlots)
		{
			scores.Push(PlayerPrefs.GetInt(playerName+" Slot"+(i+1)));
			i ++;
		}
		
		
		scores.sort((x, y) => System.Convert.ToInt32(DescendingNumberSort(x, y)));
		
		GUI.skin = mySkin2;
		
		int i2 = 0;
		while (i2 < scores.length)
		{
			GUI.Label( new Rect (Screen.width/3+30, scorePos, 500, 30), "Score "+(i2+1)+"                     "+scores[i2]);
			scorePos = scorePos+40;
			i2 ++;
		}
		
		
		
		
		
		if (GUI.Button (new Rect (Screen.width/3+20,Screen.height/6+290,250,70), "Main Menu"))
		{
			
			// Main Menu loads scene 4.
			Application.LoadLevel(4);
			
		} 

    }
}
