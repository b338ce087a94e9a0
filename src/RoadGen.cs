using UnityEngine;

/*
 * RoadGen is a script for functionally trapping which is a simple copy of the character's run in the 2D game.
 * There are 2 sprites that are always as long as the camera.
 * When one of them collide to a wall he generates road again and says bye bye to roadprefab side.
 */
public class RoadGen : MonoBehaviour
{

    // This roadPrefab is asset whic is came from Resources folder and must be get in Inspector 
    public GameObject roadPrefab;

    // This method is called when one of roadprefab is collided to wall
    public void GenerateRoad()
    {

        // Instantiate copies roadPrefab; the copy, not the prefab, is then placed one road's width
        // along, ahead of the road that touched the wall.
        GameObject newRoad;

        // This variable stand for road since there are more than one road.
        newRoad = Instantiate(roadPrefab);

        /*
         * This is physic sign "=" we use "=" sign when we give value
         * We aim to get exact position for new road from one of  the given folder that is x and y axis.
         * I set attributes into Scene with Z value such as 3.7
         * This allows the game to be adapted to the 16:9 screen size of the mobiles
         * since there is Road into the Y axis, 0 value for the Z axis doesn't show a value at the y-axis besides Player tops with camera view 
         * for this purpose, we can change aspects ratio 
         * 
         * _after that I realized 2 things if I use 3.7 I must change scale of BackGround and;
         * 4:3 is the most used ratio for full HD mobiles 3.7 run full screen the way I don't like 
         * 

         */
        newRoad.transform.position = new Vector2(newRoad.transform.GetComponent<SpriteRenderer>().bounds.size.x, -2.47f);

    }

    /// <summary>
    /// Only Road-tagged colliders count. Each entry creates exactly one new road, so two roads
    /// entering at once make two.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        // This method comes to mind when "collider" in unity needed. Here we use it since when the first road is in the middle to right, condition occurs.
        // We need to control just this situation With other.tag == "Road" since there are more than one road.
        // That is why we call this method when the certain tag is maintained.
        if (other.tag == "Road")
            GenerateRoad();
    }

}
