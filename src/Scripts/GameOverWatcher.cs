/*
 * On each physics step, looks for the Player-tagged object; when none exists, time is frozen and
 * the game-over menu is shown.
 */
using UnityEngine;

public class GameOverWatcher : MonoBehaviour 
{
	public GameObject gameOverMenu;
	public GameObject player;

	// Use this for initialization
	public void Start () 
	{
		player=GameObject.FindGameObjectWithTag("Player");
		gameOverMenu.active=false;
	}
	
	public void FixedUpdate () 
	{
		// Searching again lets a player that appears later hide the menu once more.
		if(player==null)player=GameObject.FindGameObjectWithTag("Player");
		if(player)gameOverMenu.active=false;
		if(player==null)GameOver();
	}
	
	public void GameOver()
	{
		Time.timeScale=0;
		gameOverMenu.active=true;
	}
}
