using UnityEngine;

[System.Serializable]
public class MousePointer : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		int scalPos2;
		scalPos2 = 5;
			
		Vector3 scalPos;
		scalPos = transform.position;
		
		scalPos.z = scalPos2;
		transform.position = scalPos;
		
	}
}
