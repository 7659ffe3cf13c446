/*
 * Plays the inicialAnim1 clip at 0.3 speed every frame until it is disabled; GameController's
 * Ativar turns it off when play starts.
 */
using UnityEngine;

public class InicialAnim : MonoBehaviour {
	
	public Animation anim;

	public void Start () 
	{
		anim=gameObject.GetComponent<Animation>();
	}
	
	public void Update () 
	{
		anim.Play("inicialAnim1");
		anim["inicialAnim1"].speed=0.3f;
	}
}
