using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class movecamera : MonoBehaviour {
    public Transform loc1;
    public Transform loc2;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves up to 2 units and turns up to 2 degrees per frame toward loc2. It never stops on
        // its own.
        transform.position = Vector3.MoveTowards(transform.position, loc2.position,2);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, loc2.rotation, 2);
    }
}
