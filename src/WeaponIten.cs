/*
 * Only stores a weapon number and a timer; its Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WeaponIten : MonoBehaviour {
    public int weaponNumber;
    public float weapontimer;

    void Start () {

	}
	
}
