using UnityEngine;
using Assets.Resources.Scripts;

/*
* To produce the illusion that the user is moving, this script called by obstacles.
* So these obstacles act like they are moving 
* This script moves obstacles by considering the speed in the score name.
*/
public class MoveObstacle : MonoBehaviour {

    // Define variables
    private  ScoreAndSpeed speed;

    // Gets the relevant script before the first applicant
    void Start()
    {
        // If there are 2 different class, there is not any problem when you reference the same script
        GameObject player = GameObject.FindWithTag("Player");
        // The speed comes from the ScoreAndSpeed on the Player-tagged object, so every obstacle
        // shares one increaseFactor. At the starting 0.16 an obstacle moves (0.16 + 0.1) * 30 =
        // 7.8 units per second.
        speed= player.GetComponent<ScoreAndSpeed>();
    }

    //Grabcontrol script to make sure they are moving constantly in each frame
    void Update () {

        // We add 0.1 because the object spawn before the user limit line
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime * (speed.increaseFactor+0.1f)*30);
    }
}
