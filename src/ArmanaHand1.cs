/*
 * Snaps this object onto the scene object named WeaponPOS2, copying its position and rotation,
 * then parents it there so it follows that object.
 */
using UnityEngine;

public class ArmanaHand1 : MonoBehaviour 
{
	public GameObject hand;
	
	public void Start()
	{
		hand=GameObject.Find("WeaponPOS2");
		
		gameObject.transform.position=hand.transform.position;
		gameObject.transform.rotation=hand.transform.rotation;
		gameObject.transform.parent=hand.transform;
	}
	
	public void Update () 
	{
		
	}
}
