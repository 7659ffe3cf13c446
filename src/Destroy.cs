/*
 * Destroys its own object after time seconds, and uses one second when time is left at zero.
 */
using UnityEngine;

public class Destroy : MonoBehaviour 
{
	public float time;
	public void Start()
	{
		if(time==0)time=1;
		Destroy(this.gameObject,time);
	}
}
