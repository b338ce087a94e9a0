using UnityEngine;

/*
* It was used when getting close of duration
* To creates a safe zone
* And provides a more structured game.
*/

public class MoveStart : MonoBehaviour
{

    // Define variables
    public Transform target;
    public bool col;
   

    /// <summary>
    /// Time.time is scaled time, and the game starts with timeScale 0, so the 0.8 second delay
    /// counts only while play is running.
    /// </summary>
    void Update()
    {
        // Protect loop
        if (col == false && Time.time>0.8)
        {
            // Make sure it is moving every fram
            transform.Translate(new Vector2(1, 0) * Time.deltaTime * 3);

        }


    }
    private void OnTriggerEnter2D(Collider2D coll)   
    {
        //Update variable and destroy gameobject stop tagged
        if (coll.tag == "stop")
        {
            // Nothing here sets col back to false, so once the stop marker is reached the object
            // stays put.
            col = true;
            Destroy(GameObject.FindGameObjectWithTag("stop"));
        }
    }
}
