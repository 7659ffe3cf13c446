/*
 * Marks its object in Awake so that it survives scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
    public void Awake() 
    {
        DontDestroyOnLoad(gameObject);
    }
}
