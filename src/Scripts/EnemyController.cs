/*
 * An enemy that drifts by mov per second, plays its clip while ArmaEmUso is zero, fires bullet
 * from target at random intervals, and adds a point to Score when its life runs out.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour 
{
	public int life;
	public int ArmaEmUso;
	public float tempoDispararMin;
	public float tempoDispararMax;
	public Animation anim;
	public AnimationClip animate;
	
	public Transform target;
	public GameObject bullet;
	
	public Vector3 mov;
	
	public GameObject scoretext;
	
	public IEnumerator Start () 
	{
		scoretext=GameObject.Find("ScoreText");
		anim=gameObject.GetComponent<Animation>();
		// The clip must exist in the Animation component; a speed of 3 plays it three times as
		// fast.
		anim[animate.name].speed=3;
		// The first shot waits a random delay between min and max. Disparar then schedules itself
		// again with Invoke, so firing goes on until the object is destroyed.
		yield return new WaitForSeconds(Random.Range(tempoDispararMin,tempoDispararMax));
		Disparar();
	}
	
	public void Update () 
	{
		if(life<=0)
		{
			scoretext.GetComponent<Score>().AddScore();
			Destroy(this.gameObject);
		}
		
		if(ArmaEmUso==0)
		{
			anim.Play(animate.name);
		}
		
		transform.position=transform.position+mov*Time.deltaTime;
	}

	public void Disparar() 
	{
		Instantiate(bullet,target.position,target.rotation);
		Invoke("Disparar",Random.Range(tempoDispararMin,tempoDispararMax));
	}
}
