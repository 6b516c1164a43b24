using UnityEngine;

[System.Serializable]
public class MousePointer : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		Vector3 position;
		position = transform.position;
		
		// Depth is fixed at 5, the plane the birds sit in.
		position.z = 5;
		transform.position = position;
		
	}
}
