/*
 * Spawns a random entry of obj at its own transform on Start, then again after a random delay
 * between min and max, for as long as it exists.
 */
using UnityEngine;
public class RandomSpawner : MonoBehaviour 
{
	public GameObject[] obj;
	public Transform target;
	public float min;
	public float max;

	public void Start () 
	{
		target=gameObject.transform;
		Spawn();
	}
	
	public void Spawn () 
	{
		Instantiate(obj[Random.Range(0,obj.Length)],target.position,target.rotation);
		Invoke("Spawn",Random.Range(min,max));
	}
}
