using UnityEngine;
using System.Collections;
/*
* The script that puts spawning obstacle into the play on a random and repetitive basis.
* Timers are used so that they are not constant.
* Various variables are used to establish its direction.
* Calls the class which moves the object
*/
public class ObstacleGen : MonoBehaviour
{
    /*
     * Time variables are used for the time interval between the spawns of the objects.
     * The posibirdvector is the position of the bird down to the ground versions.
     * Because sometimes the birds came low and sometimes came to the head of the character
     * pos object is the position of the edge of the screen
     */
    private float minTimeBird  = 3.0f;
    /// <summary>
    /// The spawn delays are in scaled seconds. While timeScale is 0 a pending spawn waits.
    /// </summary>
    private float maxTimeBird = 7.0f;
    private float minTime = 1.0f;
    private float maxTime = 3.0f;
    private Vector2 posbirdvector;
    /// <summary>
    /// This is the spawn point for ground obstacles. Birds use x = 8 and a height from birdPos().
    /// </summary>
    private Vector2 pos = new Vector2(8.5f, -2.2f);

    /*
     * Bird may go low and birds may go high. This "if" function is provided.
     * This function gets the choose variable from the up function and gets the relationship between the choices.
     * Then, the posibirdvector and the seconds variables are sent to the corresponding spawn function.
     */
    private bool isSpawning;

    /*
     * Obstacle is needed to hold prefab items from resources.
     */
    
    GameObject[] Obstacle;

    /*
     * Old posipicker is used as a solution to the sluggy structured old "if" structure.
     * Posibird is used to determine what position the bird may go.
     * Choose is used to find out which object is randomly generated.
     * Most of the choices are obstacles, but here's one bird
     * No difference was made and a different function was used to be able to find the birds.
     */
    private float posbird;
    /// <summary>
    /// The value is drawn from 0 to 6 and is also the index into the loaded Obstacle prefabs, so at
    /// least seven must load. Index 0 is treated as the bird.
    /// </summary>
    private int choose;
    private int posipicker;
    /*
     * SpawnObject is a function used to influence all obstacles and vary the "Gameloop" according
     * to the game gets harder and harder as time passes.
     */
    IEnumerator SpawnObject(int choose,Vector2 pos,float seconds){

        // Get all datas 
        Obstacle = Resources.LoadAll<GameObject>("Obstacle");

        // Use time variable to create a non-constant space and time between objects
        yield return new WaitForSeconds(seconds);

        // Create object from Resources
        GameObject obstacle = Instantiate(Obstacle[choose], pos, Quaternion.identity);

        // Destory object not to produce useless object consuming memory
        Destroy(obstacle, 4.0f);
        // The flag is cleared only after the obstacle exists, so at most one spawn is pending at a
        // time. For example, ground obstacles appear every 1 to 3 seconds plus up to one frame.
        isSpawning = false;
    }

    /*
     * This function determines which object has a random spawn range of objects
     * and sends this variable to the spawnObject function with different timers and positions
     * limits the bird's spawn quantity at the same time.
     */
    void Update()
    {
        // Gets bird quantity
        GameObject[] allBirds = GameObject.FindGameObjectsWithTag("Bird");
        // This counts birds alive right now. Each spawned object is destroyed 4 seconds after it
        // appears, which caps how many can stack up.
        int length = allBirds.Length;
        
        // Not to send new request if it has not finished yet
        // Extra bug prevention
        if (!isSpawning)
        {
            // Generate random number
            choose = Random.Range(0, 7);

            // It checks the number to see if bird has to produce, if condidtion is not suitable for the bird, it produces obstacles
            if (choose == 0 && length<=2)
            {
                // Create new postion for bird
                posbirdvector = new Vector2(8, birdPos());
                // The bird has a 1 in 7 chance per draw. When three or more birds are alive, the
                // frame spawns nothing and a new number is drawn next frame.
                isSpawning = true;

                // Create bird object with arguments and seconds argument is the time to stay alive
                StartCoroutine(SpawnObject(choose, posbirdvector, Random.Range(minTimeBird, maxTimeBird)));
            }
            else if (choose != 0)
            {
                // Create new obstacle on ground
                StartCoroutine(SpawnObject(choose, pos, Random.Range(minTime, maxTime)));
                // StartCoroutine runs SpawnObject up to its WaitForSeconds before returning, so
                // setting the flag here still happens before the coroutine clears it.
                isSpawning = true;
            }
            else
                isSpawning = false;
        }


    }


    /*
     * The function calculates the height of the birds flying in the air.
     * It is based on the relationship between the choice values and the structure of the switch structure. 
     */
    float birdPos()
    {
        // get random choose
        posipicker = Random.Range(1, 4);

        /*
         * Specifies the concrete height of the bird from the ground.
         */
        switch (posipicker)
        {
            // Random.Range(1, 4) returns 1 to 3, so each height has a one in three chance and
            // default is never taken. -0.7 is the highest bird, and -1.3 and -1.4 sit closer to
            // the ground obstacles at -2.2.
            case 1:
                posbird = -0.7f;
                break;

            case 2:
                posbird = -1.3f;
                break;
            case 3:
                posbird = -1.4f;
                break;

            default:
                break;
        }

        // Any case that does not assign posbird returns the value left from the previous bird.
        return posbird;
    }

}
