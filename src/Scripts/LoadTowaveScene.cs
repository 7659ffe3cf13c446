/*
 * Sets time back to normal so the one-second wait can finish, then removes the object named
 * Intersti if it exists and loads the scene named b 2.
 */
using UnityEngine;
using System.Collections;

public class LoadTowaveScene : MonoBehaviour 
{
	public GameObject intersti;
	
	public IEnumerator Start () 
	{
		Time.timeScale=1;
		intersti=GameObject.Find("Intersti");
		yield return new WaitForSeconds (1);
		if(intersti)Destroy(intersti);
		Debug.Log ("Destroy ad");
		Application.LoadLevel("b 2");
	}
}
