/*
 * Keeps this game object alive when new scenes are loaded.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}
