/*
 * Moves the object toward loc2 while it lies behind loc2 on the z axis, stepping up to speed units
 * and speedrot degrees per frame, and disables this component once the z values match exactly.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class movePlayer : MonoBehaviour {
    public Transform loc1;
    public Transform loc2;
    public float speed;
    public float speedrot;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.z == loc2.position.z) enabled = false;
        if (transform.position.z < loc2.position.z)
        {
            transform.position = Vector3.MoveTowards(transform.position, loc2.position, speed);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, loc2.rotation, speedrot);
        }

    }
}
