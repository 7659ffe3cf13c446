/*
 * Sends its object along its forward axis at BulletSpeed when it starts, and removes it after time
 * seconds (one if time is zero) or on its first collision.
 */
using UnityEngine;

public class BulletForce : MonoBehaviour 
{
	public float time;
	public GameObject CollisionEffect;
	public float BulletSpeed;
	
	public void Start () 
	{
		force();
		if(time==0)time=1;

		Destroy(this.gameObject,time);
	}
	
	public void Update () 
	{
		
	}
	
	public void OnCollisionEnter (Collision collision) 
	{
		if(collision!=null)Destroy(this.gameObject);
	}
	
	public void force () 
	{
		GetComponent<Rigidbody>().velocity = transform.forward * BulletSpeed;
	}
}
