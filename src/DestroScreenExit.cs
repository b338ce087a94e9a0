/*
 * Destroys Road-tagged objects whose colliders leave this object's trigger.
 */
using UnityEngine;

public class DestroScreenExit : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Road")
        {
            Destroy(other.gameObject);
        }
    }
}
