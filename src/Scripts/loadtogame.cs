/*
 * Finds the object held in ad by name at start, then one second later destroys it if it was found
 * and loads scene index 3.
 */
using UnityEngine;
using System.Collections;

public class loadtogame : MonoBehaviour 
{
	public GameObject ad;
	public void Start () 
	{
		ad=GameObject.Find("GoogleMobileAdsPuglin");
		StartCoroutine(load());
	}
	public IEnumerator load()
	{
		yield return new WaitForSeconds (1);
		if(ad)Destroy(ad);
		Application.LoadLevel(3);
	}
}
