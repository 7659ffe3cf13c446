/*
 * Button handlers that load the scene at the given index; menu and refresh both do this.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour 
{
	public void menu(int level)
	{
		Application.LoadLevel(level);
	}
	
	public void refresh(int level)
	{
		Application.LoadLevel(level);
	}
}
