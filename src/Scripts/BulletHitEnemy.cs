/*
 * On a collision, subtracts Dano from the life of the hit object, chosen by its tag, then removes
 * the bullet and spawns effect at the first contact point.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BulletHitEnemy : MonoBehaviour 
{	
	public int Dano;
	public GameObject effect;
	public void OnCollisionEnter (Collision colis) 
	{
		// The impact point is taken once, before the tag checks, and every branch reuses it for
		// its effect.
		Vector3 pos=colis.contacts[0].point;
		if (colis.gameObject.tag == "Objetos") 
		{
			// This only lowers life; ObjectsLife, EnemyController and PlayerController each
			// destroy their own object once life reaches zero.
			colis.gameObject.GetComponent<ObjectsLife>().life-=Dano;
			Destroy(this.gameObject);
			if(effect)Instantiate(effect,pos,transform.rotation);
		}
		// Two bullets that collide cancel without damage, and any tag not listed leaves this
		// bullet in place.
		if (colis.gameObject.tag == "Bullet") 
		{
			Destroy(this.gameObject);
			if(effect)Instantiate(effect,pos,transform.rotation);
		}
		if (colis.gameObject.tag == "WeaponBox") 
		{
			colis.gameObject.GetComponent<WeaponBox>().life-=Dano;
			Destroy(this.gameObject);
			if(effect)Instantiate(effect,pos,transform.rotation);
		}
		if (colis.gameObject.tag == "Player") 
		{
			colis.gameObject.GetComponent<PlayerController>().life-=Dano;
			Destroy(this.gameObject);
			if(effect)Instantiate(effect,pos,transform.rotation);
		}
		if (colis.gameObject.tag == "Enemy") 
		{
			colis.gameObject.GetComponent<EnemyController>().life-=Dano;
			Destroy(this.gameObject);
			if(effect)Instantiate(effect,pos,transform.rotation);
		}
	}
}
