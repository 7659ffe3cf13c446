/*
 * Setting shakeNow starts a single shake: for shakeTime seconds the object moves each frame to a
 * random point within shakeDist of its starting position, and then snaps back.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour 
{
	public bool shakeNow;
	public float shakeTime;
	public float shakeDist;
	public Vector3 neutralPos;
	public void Update () 
	{
		if(shakeNow)
		{
			// The flag is cleared at once, so one request starts one coroutine rather than one per
			// frame.
			shakeNow=false;
			StartCoroutine(Shake(shakeTime,shakeDist));
		}
	}
	public IEnumerator Shake (float shakeTime, float shakeDistance) 
	{
		float startTime = Time.time;
		neutralPos=transform.position;
		while (Time.time < startTime + shakeTime) 
		{
			transform.position=neutralPos+Random.insideUnitSphere*shakeDistance;
			yield return null;
		}
		transform.position=neutralPos;
	}
}
