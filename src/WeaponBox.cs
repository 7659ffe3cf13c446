/*
 * Once life drops to zero or below, replaces the box with one random Weapon prefab whose index
 * runs from 0 to weaponsquant minus 1.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WeaponBox : MonoBehaviour {
    public int life;
    public GameObject[] Weapon;
    public int  weaponsquant;

    void FixedUpdate()
    {
        if(life<= 0)
        {
            Instantiate(Weapon[Random.Range(0, weaponsquant)], transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
