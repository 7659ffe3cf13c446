using UnityEngine;

public class Moveojs :MonoBehaviour 
{
	public float speed;
	// Update is called once per frame
	public void Update ()
	{
		// Moves along world Z at speed units per second.
		transform.position=transform.position+new Vector3 (0,0,speed*Time.deltaTime);
	}

}
