/*
 * Destroys its object once life falls to zero or below, checked on each physics step.
 */
using UnityEngine;

public class ObjectsLife : MonoBehaviour 
{
	public int life;
	public void FixedUpdate () 
	{
		if(life<=0)Destroy(this.gameObject);
	}
}
