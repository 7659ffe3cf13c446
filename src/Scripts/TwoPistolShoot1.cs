/*
 * Fires shots copies of bullet, one from each targets entry in order, timeshoots seconds apart;
 * shots must not be larger than targets.Length.
 */
using UnityEngine;
using System.Collections;

public class TwoPistolShoot1 : MonoBehaviour 
{
	public Transform[] targets;
	public float timeshoots;
	public int shots;
	public GameObject bullet;
	
	public void Start()
	{
		StartCoroutine(Spawn());
	}
	
	 public IEnumerator Spawn() 
	{
		for (int i = 0; i < shots; i++) 
		{
			Instantiate(bullet,targets[i].position,targets[i].rotation);
			yield return new WaitForSeconds(timeshoots);
		}
	}
}
