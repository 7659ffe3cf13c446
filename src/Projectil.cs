/*
 * Projectile that removes itself after time seconds, or after 1 second when time is left at zero;
 * on its first collision it spawns CollisionEffect at its own pose and is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Projectil : MonoBehaviour
{
    public float time;

    public GameObject CollisionEffect;

    void Start()
    {
        if (time == 0) time = 1;
        Destroy(gameObject,time);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision != null)
        {
            Instantiate(CollisionEffect, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
