/*
 * Destroys every object whose collider enters this trigger.
 */
using UnityEngine;

public class DestroyOutScene : MonoBehaviour 
{
	public void OnTriggerEnter (Collider coli) 
	{
		if(coli.gameObject)Destroy(coli.gameObject);
	}
}
