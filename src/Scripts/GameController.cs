/*
 * Keeps the scene in its intro state until callativar runs Ativar. Ativar enables camera, player
 * and ground movement and the in-game UI all at once, then after tim seconds sets play, and Update
 * responds by turning on the spawner and hiding the intro object.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour 
{
	public bool play;
	public GameObject spawnObj;
	public GameObject inicio;
	public GameObject rua;
	public GameObject calcada;
	public GameObject MenuBotoes;
	public GameObject controles;
	public GameObject PauseMenu;
	public GameObject Score;
	public GameObject Player;
	public float tim;
	// Use this for initialization
	public void Start () 
	{
		// GameOverWatcher leaves timeScale at zero, so it is set back to normal here when a scene
		// starts.
		Time.timeScale=1;
		spawnObj.active=false;
		PauseMenu.active=false;
		inicio.active=true;
		Score.active=false;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(play==true)
		{
			// This is applied again every frame once play is true; nothing here ever sets play
			// back to false.
			spawnObj.active=true;
			inicio.active=false;
		}	
	}
	
	public void callativar()
	{
		StartCoroutine(Ativar());
	}
	
	public IEnumerator Ativar()
	{
		GetComponent<movecamera>().enabled=true;
		Player.GetComponent<movePlayer>().enabled=true;
		Player.GetComponent<InicialAnim>().enabled=false;
		Player.GetComponent<PlayerController>().enabled=true;
		rua.GetComponent<groundmoves>().enabled=true;
		calcada.GetComponent<groundmoves>().enabled=true;
		MenuBotoes.active=false;
		controles.active=true;
		PauseMenu.active=true;
		Score.active=true;
		yield return new WaitForSeconds (tim);
		play=true;
	}
}
