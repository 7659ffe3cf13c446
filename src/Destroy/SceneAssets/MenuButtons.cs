/*
 * Handles the Play button: it finds the MainCamera-tagged object and starts the game through that
 * object's GameController.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour 
{
	// Use this for initialization
	public void Start () 
	{
		
	}
	
	public void Play()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<GameController>().callativar();
	}
	
}
