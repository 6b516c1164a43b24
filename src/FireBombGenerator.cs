/*
 * Spawns a bomb at this object's position and rotation every 2 seconds, starting after 1 second.
 * From 4 seconds on, it removes one "Bomb"-tagged object every 3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class FireBombGenerator : MonoBehaviour {

	public Rigidbody bomb;
	// Use this for initialization
	public virtual void Start () {

		InvokeRepeating("FireBomb",1,2);

		InvokeRepeating("DestoryBomb",4,3);


	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		

	}

	public virtual void FireBomb()
	{
			Instantiate(bomb,transform.position, transform.rotation);

	
	}
	
	public virtual void DestoryBomb()
	{
		
		bool check;
		check = false;
		foreach (GameObject droppedBomb in GameObject.FindGameObjectsWithTag("Bomb")){
			if(droppedBomb.tag=="Bomb")
			{
				// The check flag lets only the first match be destroyed, so each call removes a
				// single bomb.
				if(!check)
				{
					Destroy(droppedBomb);
					check =true;
				}
			}
			
		}
	
		
		
	}
	
}
