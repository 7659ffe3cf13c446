using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Parentiador : MonoBehaviour {
	public GameObject player;
	public bool rot;
	// Use this for initialization
	void Start () {
		// Needs exactly one object tagged Player when this starts.
		player = GameObject.FindGameObjectWithTag("Player");

	
	}
	
	// Update is called once per frame
	void Update () {
		// Position always follows the player. Rotation follows only when rot is set.
		transform.position = player.transform.position;
		if(rot)
		transform.rotation = player.transform.rotation;
	}
}
