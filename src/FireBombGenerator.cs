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
	
		
		#pragma warning disable 219

	}

	public virtual void FireBomb()
	{
			Rigidbody rocketclone = null;

			rocketclone = (Rigidbody)Instantiate(bomb,transform.position, transform.rotation); 

	
	}
	
	public virtual void DestoryBomb()
	{
		
		#pragma warning disable 219
		bool check;
		check = false;
		#pragma warning disable 219
		foreach (GameObject boathit in GameObject.FindGameObjectsWithTag("Bomb")){
			if(boathit.tag=="Bomb")
			{
				if(!check)
				{
					Destroy(boathit.gameObject);
					check =true;
				}
			}
			
		}
	
		
		
	}
	
}
