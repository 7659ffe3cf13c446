/*
 * Plays its audio and fires shots bullets, one from each targets entry in order, timeshoots
 * seconds apart; the audio stops after the first wait.
 */
using UnityEngine;
using System.Collections;

public class MinigunShoot : MonoBehaviour {
	
	public Transform[] targets;
	public float timeshoots;
	public int shots;
	public GameObject bullet;
	
	public AudioSource audios;

	public void Start () 
	{
		audios.Play();
		StartCoroutine(Spawn());
	}
	
	public IEnumerator Spawn () 
	{
		// shots must not be larger than targets.Length, because each shot reads targets[i].
		for (int i = 0; i < shots; i++) 
		{
			Instantiate(bullet,targets[i].position,targets[i].rotation);
			yield return new WaitForSeconds(timeshoots);
			audios.Stop();
		}
	}
}
