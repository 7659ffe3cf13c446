/*
 * Reads the best distance and best score that Score saves to PlayerPrefs, and shows them on two
 * texts, with the distance rounded to whole metres.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoreresult : MonoBehaviour 
{
	public Text TextObj;
	public Text TextObjM;
	public float HighMetros;
    public int HighScore;
	// Use this for initialization
	public void Start () 
	{
		HighMetros=PlayerPrefs.GetFloat("HighMetros");
        HighScore=PlayerPrefs.GetInt("HighScore");
		TextObjM.text=HighMetros.ToString("0")+"m";
		TextObj.text=HighScore.ToString();
	}
}
