using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/*
 * This key aspect of game mechanism is to provide complexity as much as possible and increase the pace of the game.
 * This speed is provided by score.
 * Each score do some hard job such as jump and avoid the obstacle.
 * There are two fundamental variables related to the speed increment.
 * increaseFactor is the variable that is different in certain points.
 * What is calculated by increaseFactor is the period constant. regular time variable.
 * The reason for this is to prevent excessive advance at the same time every time.
 * We sampled the original game and calculated increases as 1 second of 0.16 at the initial level,
 * 1 second of 0.1 after 1000 points, and then increased by 0.0001 percent.
 */
public class ScoreAndSpeed : MonoBehaviour {

    /*
     * The score is placed in the upper right corner as an UI element in the text.
     * We do the cons operation here so that it is not deleted during the restarts of the game score.
     */
    public Text scoreText;

    // Define constant
    const float period = 0.016f;

    // This variable comes first since it is one of the most important variables of the game
    public float number;

    // This variable is needed to wait 0.016 seconds during the update method.
    private float timeElapsed;

    // We will calculate different increase speeds
    public float increaseFactor = 0.16f;

    /// <summary>
    /// number grows by increaseFactor per frame, not per second, so scoring speed follows frame
    /// rate. At 60 fps and 0.16 that is about 9.6 points a second.
    /// </summary>
    void Update(){
        // This protect loop is a procedure for deleting the score in the name of restart.
        // By default, scores will increment, but in the case of isEnd, they will not be for a while.
        if (Time.timeScale != 0)
        {
            // At this point we have to control two points. It checks whether the previously sampled increase value is achieved when the speed increases. Here, in%, 0.16 ===>> 0.1 -->> new increaseFactor ===> 0.1001... like that, the first point that we check here is a statement that can be expressed in terms of speed.  It is the first point of slowing down. We have to show that our game goes up, not the smooth speed should be like light. Also, the score is displayed in multiples of 100, so we only allow this operation on multiples of 100. The game, however, reduces this value to 1 of the variable counter.
            if ((int)number % 100 == 0) {


                // This is checked every frame, so the boost repeats for each frame the integer
                // part stays on a multiple of 100. At 0.16 per frame that is about 6 to 7 frames
                // per hundred, including 0 right after start or Restart.
                if ((int)number <= 1000)
                {
                    // Each call adds 0.016 * 0.16 = 0.00256 to increaseFactor.
                    CountIncrease(0.16f);
                }
                else if ((int)number < 5000)
                {
                    // Above 1000 each call adds 0.016 * 0.1 = 0.0016. From 5000 on, increaseFactor
                    // stops growing.
                    CountIncrease(0.1f);
                }

            }

            // To limit the frame with one second at the end of the frame.
            StartCoroutine(WaitForPeriod());

            /*
             * Increments scores by a mandatory speed variable.
             * after calculate and comparison process of increased variable as it is some value for the 16 ms which is one-sixtieth of a second
             * multiple of 0.16 and it will expand by that value and lead to the space required on the screen.
             * Example :
             * 0.16 * 2 =0.32
             * 0.32 * 3 =0.96 .. and increases by 0.64.
             * and some of decimal numbers like 2.9999999999933 also accepted as integer.
             * Last check 0.016 == 0.016
             */
            number += increaseFactor;
            // The fraction is truncated for display. Scores over 99999 show all digits.
            scoreText.text = ((int)number).ToString("00000");


        }

    }

    private IEnumerator WaitForPeriod()
    {
        timeElapsed = Time.time;
        while (Time.time <= timeElapsed + period) yield return null;
    }

    private void CountIncrease(float howManyinOneSec)
    {
        increaseFactor += period * howManyinOneSec;

    }
    /// <summary>
    /// Resetting number to 0 also re-arms the multiple-of-100 boosts from the start.
    /// </summary>
    public void Restart()
    {
        number = 0;
        increaseFactor = 0.16f;
    }
}
