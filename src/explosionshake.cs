using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class explosionshake : MonoBehaviour {
	public GameObject cam;
	// Use this for initialization
	void Start () {
		// Triggers the shake once, when this object is created. The MainCamera-tagged object must
		// carry CameraShake.
		cam = GameObject.FindWithTag("MainCamera");
		cam.GetComponent<CameraShake> ().shakeNow = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
