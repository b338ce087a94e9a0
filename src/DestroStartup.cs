/*
 * On start, destroys one object found with the Idle tag.
 */
using UnityEngine;

public class DestroStartup : MonoBehaviour
{
    void Start()
    {
        Destroy(GameObject.FindWithTag("Idle"));
    }
}
