/*
 * Starts play as soon as the scene loads by calling callativar on cam's GameController, so the
 * menu button is not needed.
 */
using UnityEngine;

public class RefreshCena : MonoBehaviour 
{
	public GameObject cam;
	

	public void Start () 
	{
		cam.GetComponent<GameController>().callativar();
	}
}
