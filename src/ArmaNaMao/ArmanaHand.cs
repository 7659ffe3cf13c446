/*
 * Snaps this object onto the scene object named WeaponPOS, copying its position and rotation, then
 * parents it there so it follows that object.
 */
using UnityEngine;

public class ArmanaHand : MonoBehaviour 
{
	public GameObject hand;
	
	public void Start()
	{
		hand=GameObject.Find("WeaponPOS");
		
		gameObject.transform.position=hand.transform.position;
		gameObject.transform.rotation=hand.transform.rotation;
		gameObject.transform.parent=hand.transform;
	}
	
	public void Update () 
	{
		
	}
}
