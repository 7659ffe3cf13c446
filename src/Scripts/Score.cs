/*
 * Adds metrosSpeed metres per second, counts kills through AddScore, shows both values, and saves
 * new bests to PlayerPrefs for Scoreresult to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour 
{
	public int score;
	public float metros;
	public float metrosSpeed;
	public Text TextObj;
	public Text TextObjM;
	public float HighMetros;
    public int HighScore;
	
	public void Start () 
	{
		HighMetros=PlayerPrefs.GetFloat("HighMetros");
        HighScore=PlayerPrefs.GetInt("HighScore");
	}
	
	/// <summary>
	/// New values are compared with the bests read at Start, so once a best is passed its key is
	/// written again every frame.
	/// </summary>
	public void Update () 
	{
		//guarda maior distancia
		if(metros>HighMetros)PlayerPrefs.SetFloat("HighMetros",metros);
		//guarda maior scrore
        if(score>HighScore)PlayerPrefs.SetInt("HighScore",score);
		// Score and distance are both capped at 9999 each frame.
		if(score>=9999)
		{
			score=9999;
		}
		if(metros>=9999)
		{
			metros=9999;
		}
		metros=metros + Time.deltaTime*metrosSpeed;
		TextObjM.text=metros.ToString("0")+"m";
		TextObj.text=score.ToString();
	}
	
	public void AddScore()
	{
		score=score+1;
	}
}
