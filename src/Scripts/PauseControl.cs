/*
 * pause switches between normal play and a frozen game with pauseMenu shown; Update applies the
 * flag every frame, and Pause, Menu and back set timeScale to 1 when leaving.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour 
{
	public bool pause;
	public GameObject pauseMenu;
	
	public void Start () 
	{
		pauseMenu.active=false;
	}
	public void Update ()
	{
		if(pause==true)
		{
			Time.timeScale=0;
			pauseMenu.active=true;
		}
		else pauseMenu.active=false;
	}
	public void Pause()
	{
		pause=!pause;
		// Pausing only sets the flag here; Update freezes time on the next frame.
		if(pause==false)Time.timeScale=1;

		
	}
	public void Menu(int level)
	{
		Time.timeScale=1;
		pause=!pause;
		Application.LoadLevel(level);
	}
	public void back()
	{
		Time.timeScale=1;
		pause=!pause;
	}
}
