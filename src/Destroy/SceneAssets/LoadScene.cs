/*
 * Waits loadtime seconds, or one second when it is left at zero, and then loads the scene whose
 * index is levelnumber.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour 
{
	public int levelnumber;
	public float loadtime;

	public IEnumerator Start () 
	{
		if(loadtime==0)loadtime=1;
		yield return new WaitForSeconds (loadtime);
			Application.LoadLevel(levelnumber);
	}
}
