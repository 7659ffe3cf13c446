/*
 * Hides heart images as the player's life drops, keeping the previous life value in dif.
 */
using UnityEngine;

public class LifeSistem : MonoBehaviour 
{
	public GameObject Player;
	public int life;
	public int dif;
	public GameObject[] heartsimgs;
	
	public void Start () 
	{
		Player=GameObject.FindGameObjectWithTag("Player");
	}
	
	public void Update () 
	{
		if(Player==null)Player=GameObject.FindGameObjectWithTag("Player");
		if(Player)life=Player.GetComponent<PlayerController>().life;
		// Hides the hearts from the new life up to the old one; for example, going from 3 to 1
		// hides indices 1 and 2. A gain in life shows none again.
		for(int i=life;i<dif;i++)if(i>=0&&i<heartsimgs.Length)heartsimgs[i].active=false;
		dif=life;
	}
}
