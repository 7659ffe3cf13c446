/*
 * For the whole scene, turns off physics collisions between layer 8 and itself, layer 9 and layer
 * 10, and layer 10 and itself.
 */
using UnityEngine;

public class Ignore : MonoBehaviour 
{
	// Use this for initialization
	public void Start ()
	{
		Physics.IgnoreLayerCollision(8,8);
		Physics.IgnoreLayerCollision(9,10);
		Physics.IgnoreLayerCollision(10,10);
	}
}
