/*
 * Scrolls the material's texture downward each frame at speed, raised to at least 0.06, and resets
 * the vertical offset from -1 to 1 so it stays bounded.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class groundmoves : MonoBehaviour {
    public Material mat;
    public float speed;
    public float div;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (speed <= 0.06f) speed = 0.06f;

        Vector2 offset = mat.mainTextureOffset;
        offset.y -= Time.deltaTime * speed;
        mat.mainTextureOffset = offset;
        if (mat.mainTextureOffset.y <= -1)
        {
            offset.y = 1;
            mat.mainTextureOffset = offset;
        }

    }
}
