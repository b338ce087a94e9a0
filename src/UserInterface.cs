using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/*
 * UI class includes different control in one class, all UI interactions are here.
 * This class contains both buttons, technically the UI, and double-threaded, which allows engaging in different esoteric events in the game. at the same time.
 * Many of these events are frame control, and although they not need to be that way, they are provocative actions to enhance the user experience.
 */
public class UserInterface : MonoBehaviour
{
    /// <summary>
    /// Pressing this key does what an upward swipe does: it starts or restarts play.
    /// </summary>
    public KeyCode moveUp;

    // This might be a de facto standard is as variables are declared. 
    public GameObject scoreButton;

    public Button exitButton;

    public GameObject restartButton;

    public GameObject gameOverText;

    public GameObject Panel;
    public GameObject scoreResetConfirmPanel;

    public GameObject player;

    public Text startText, HighScore;

    /// <summary>
    /// isEnd is true from a crash until the restart. It decides whether input restarts the game or
    /// starts it for the first time.
    /// </summary>
    private bool isEnd;

    /// <summary>
    /// This is the last game's score. EndGame sets it before SGHSC.HSUpdate reads it in the same
    /// Update.
    /// </summary>
    public int highScoreSend;

    /// <summary>
    /// This is the best score of this session only, shown as "HI". It starts at 0 each launch and
    /// is not read from storage.
    /// </summary>
    private int highScoreInt;

    // This is for Ads displaying frequency control
    private int adCount;




    /*
     * This variable blocks mid-game movement.
     * Try looking at the background while the game is running. It's true:
     * 
     * When the forestground is behind the game, all the objects disappear,
     * when the second game starts again, there's any object like a birb.
     * After all, buttons aren't on, so if the user attaches the topup for a while, and gets over,
     * Player's leyend is pretty much on the field, but since there's no bird flying
     * Players can finish the game in a matter of seconds with buttons.
     * Since pauseToggle is only pressed on the second tap, actions like Esc are not possible during the game.
     */
    private bool pauseToggle;


    /*
     * This variable is determined by the scoring control and activates a large number of functions.
     */
    private bool scoreUp;

    // Frame control and waiting
    private bool restartAgainPermission = true;

    // Scoreboard click
    public Canvas InsideScores;

    // FrameControl 
    private Vector2 initTouchPos = -Vector2.one;

    // To reduce code complexity, we use the animator here to produce an animation that moves from the broadcast button to the game status screen.
    private Animator animator;

    // The Animator is as important as the character, the complex animation into the Player.
    private Animator crashanim;


    // Previous Scripts form UI 
    private ScoreAndSpeed scoreAndSpeed;
    private SGHSC SCCount;
    private AdHandler adObj;

    /// <summary>
    /// The game starts frozen with timeScale 0. Nothing scaled moves until StartGame sets it to 1.
    /// </summary>
    void Start() {

        adCount = 0;

        //pause the game
        Time.timeScale = 0;

        // All layouting component initializing 
        exitButton = exitButton.GetComponent<Button>();
        animator = Panel.GetComponent<Animator>();
        crashanim = player.GetComponent<Animator>();

        // Restrict unnecessary objects 
        restartButton.SetActive(false);

        scoreResetConfirmPanel.SetActive(false);
        Panel.SetActive(false);
        gameOverText.SetActive(false);

        //The exit button is turned off separately because it is UI, so a color problem occurs
        exitButton.enabled = false;
        InsideScores.enabled = false;

        // Start text shows "swipe to play" in the beginning of the game
        startText.enabled = true;

        // Restart all game with static value that came from ScoreAndSpeed script
        GameObject gameobj = GameObject.FindWithTag("Player");
        // ScoreAndSpeed, SGHSC and AdHandler are all looked up on the Player-tagged object. If one
        // is missing, the later calls on it throw.
        scoreAndSpeed = gameobj.GetComponent<ScoreAndSpeed>();

        // Since the general script of the game used with methods and functionality is considered according to necessity.
        SCCount = gameobj.GetComponent<SGHSC>();

        // One of fundamental script to control ads mechanism
        adObj = gameobj.GetComponent<AdHandler>();

        // Banner can showen in the intro 
        adObj.ShowBanner();

    }

    void Update()
    {
        
        int numberoftouch = 0;
        //  This check here is about ensuring the score is still in the player.
        //  Otherwise, although this code requires 5 ads, we have calculated that it will always display.   //  After maintaining this, it loads the first few jobs in a similar manner without adding new controls,   //  while the increment provides an advantage with the new elements that it knows.
        if (scoreUp)
        {
            // EndGame must run first: it fills highScoreSend, which HSUpdate reads, and it
            // increments adCount before the check below.
            EndGame();
            // adCount starts at 0 and rises once per game over, so the full-screen ad comes on
            // every fifth game over.
            if (adCount == 5)
            {
                // Full ads mechanism
                adObj.ShowFullAds();
                adCount = 0;
            }

            // This class determines the scoring values in the Scoreboard even if the game is closed. It also highlights the score within the scoreboard.
            SCCount.HSUpdate();

            // Let's vomit the data that appeared on the scoreboard into the updated storage under the event number
            SCCount.UpdatePanel();
            // Scores are written to PlayerPrefs after every game over, not only on exit.
            SCCount.SaveData();

            // Reset the end of game signal
            scoreUp = false;
        }

        // Input only counts while the score panel is closed and restarting is permitted.
        if (Panel.activeSelf == false && restartAgainPermission == true)
        {
            // Users can use arrow key from keyboard in case of mouse situation.
            if (Input.GetKeyDown(moveUp))
            {
                // restartAgainPermission is false throughout play, so this block only runs before
                // the first game, while play is paused and from 1 second after a crash.
                if (isEnd == true)
                {
                    StartAgain();
                    isEnd = false;
                }
                else
                {
                    StartGame();
                }
            }


            //swipe control and conditions
            foreach (Touch touch in Input.touches)
            {
                //store first inital position
                if (touch.phase == TouchPhase.Began)
                {
                    // Update initial postion in case of  multi touch or new touch
                    initTouchPos = touch.position;
                }

                //When the user touches the screen
                if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
                {
                    // Only for detect one swipe
                    numberoftouch++;

                    // Only for detext one swipe with update condition and also take all swipe conditions 
                    if ((numberoftouch == 1 && touch.phase == TouchPhase.Moved) || touch.phase == TouchPhase.Ended)
                    {
                        // Take inital position and change normal 
                        Vector2 endTouchPos = (initTouchPos - touch.position).normalized;

                        //dot>0.8, user is touching up, distance must bigger than 60f for drawing straight line if finger is not fast enough and make sure one swipe through game to send more than signal use || operator instead of &&
                        if (Vector2.Dot(endTouchPos, -Vector2.up) > 0.8 && Vector2.Distance(initTouchPos, touch.position) > 20f)
                        {

                            // This is reached only for an upward drag longer than 20 px, within
                            // about 37 degrees of vertical: the dot product with down is above 0.8
                            // when the finger moved up.
                            if (isEnd == true && Time.time > Time.timeScale)
                            {
                                StartAgain();
                                isEnd = false;
                            }
                            else
                            {
                                StartGame();

                            }

                        }

                    }

                }

            }
        }

        // This function is a function we use with pause button on Android.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // pauseToggle starts false, so only every second Escape press acts. It pauses a
            // running game or quits one that is already stopped, including before the first start.
            // A paused game resumes, as it starts, with a swipe up or the moveUp key.
            if (pauseToggle)
            {
                // If the Game is already pause does quit the game
                if (Time.timeScale == 0f)
                {
                    Application.Quit();
                }
                else
                {
                    Time.timeScale = 0;
                    restartAgainPermission = true;
                }
            }

            // Change the boolean
                pauseToggle = !pauseToggle;
        }
    }

    /// <summary>
    /// The score panel is opened while timeScale is usually 0, so its timing relies on real time.
    /// </summary>
    public void ScoreButton_Click()
    {
        // Open Gamepanel
        Panel.SetActive(true);
        // Open scoreBoard button 
        exitButton.enabled = true;
        // Close open Scoreboard button
        scoreButton.SetActive(false);
        // Wait for the frame                         
        StartCoroutine(waitingforframestart());

    }
    public void ResetConfirmWindowOpen_click()
    {
        scoreResetConfirmPanel.SetActive(true);
    }
    public void ConfirmWindowReject_click()
    {
        scoreResetConfirmPanel.SetActive(false);
    }
    /// <summary>
    /// The order matters: clear the array, store ten zeros, then redraw. The session "HI" value is
    /// cleared too.
    /// </summary>
    public void ResetScores_Click()
    {
        // Set 0 all scores on panel
        SCCount.ResetScores();
        SCCount.SaveData();
        SCCount.UpdatePanel();
        highScoreInt= 0;
        HighScore.text = "HI " + (highScoreInt).ToString("00000");
        scoreResetConfirmPanel.SetActive(false);
    }
    /// <summary>
    /// The panel stays active for 0.98 s so the "istouchedX" animation can play before it is
    /// hidden.
    /// </summary>
    public void CloseScores_Click()
    {
        // Close scoreBoard button 
        exitButton.enabled = false;
        // Close scoreboard inside panel
        InsideScores.enabled = false;
        // Open animation 
        animator.SetTrigger("istouchedX");
        // Wait for the frame 
        // Close panel
        StartCoroutine(waitingforframeend());
    }
    public void RestartButton_Click()
    {
        StartAgain();
        isEnd = false;
    }
    IEnumerator waitingforframestart()
    {
        // This control is made for a realism in the first second to open panel
        // Especially games that have scoreboards often show this process.
        // First of all, in order for the animation to open, Realtimesinsestartup (the actual time is written by subtracting the date).
        float start = Time.realtimeSinceStartup;
        // realtimeSinceStartup keeps advancing at timeScale 0. A scaled wait would never finish on
        // the frozen start or game-over screens.
        while (Time.realtimeSinceStartup < start + 0.8f)
        {
            yield return null;
        }
        // UI elements are turned on with animation.
        InsideScores.enabled = true;
    }

    IEnumerator waitingforframeend()
    {
        // It was easier here because it was just stopping game intervals for a moment
        // But there has to be a solution, the background song in the game continues to play in order to produce it.
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + 0.98f)
        {
            yield return null;
        }
        // Shut Down Panel direcly show player field by field
        Panel.SetActive(false);
        // The score button returns only once the panel is gone, so it cannot be pressed again
        // mid-animation.
        scoreButton.SetActive(true);
    }
    IEnumerator EndofGameWaitTime() {
        // WaitForSecondsRealtime is required here. EndGame sets timeScale to 0, so a scaled wait
        // would never end and restarting would stay blocked.
        yield return new WaitForSecondsRealtime(1);
        // Permit again to restart game
        restartAgainPermission = true;
    }
    /// <summary>
    /// Permission is cleared here, so start and restart input is ignored until the next pause, or
    /// the next game over plus 1 second.
    /// </summary>
    void StartGame()
    {
        Time.timeScale = 1;
        scoreButton.SetActive(false);
        // Unshow Start text
        startText.enabled = false;
        // Not possible to restart at the time when sub-menus appear, This control proletarian
        restartAgainPermission = false ;
        // There is not banner ad appear while playing game 
        adObj.HideBanner();
    }

    /// <summary>
    /// Going to the background pauses a running game. Coming back leaves timeScale at 0 until a
    /// swipe up or the moveUp key resumes it, as after Escape.
    /// </summary>
    void OnApplicationPause(bool pauseState)
    {
        if (pauseState && Time.timeScale != 0)
        {
            Time.timeScale = 0;
            restartAgainPermission = true;
        }
    }

    /// <summary>
    /// This is called from Update, one frame after the trigger. Freezing time here also stops
    /// obstacle movement, scoring and spawn timers.
    /// </summary>
    private void EndGame()
    {

        /*
         * This interval allows the player to react to the obstacle immediately after hitting it.
         * The player would be severely punished if they lost without reacting to it immediately.
         * While doing this, we also do panel turning operations.
         */
        crashanim.SetBool("iscrashed", true);
        gameOverText.SetActive(true);
        scoreButton.SetActive(true);
        // Restart also turns on to send a second chance signal to the player.
        restartButton.SetActive(true);
        // The text waits to play again.
        startText.enabled = true;

        // Permit a restart 1 sec. after the end of game
        StartCoroutine(EndofGameWaitTime());

        /*
         * The timescale is reset to 0 in the game.
         * 
         * At the same time, it increments the high score and scores variable of the game and displays it on the panel.
         */

        Time.timeScale = 0;

        // Panel has updated and controlled with ScoreAndSpeed class static value 
        highScoreSend = (int)scoreAndSpeed.number;
        // The score is truncated to an int for both highScoreSend and "HI", for example 1234.9
        // becomes 1234.
        if (highScoreInt < scoreAndSpeed.number)
        {
            highScoreInt = (int)scoreAndSpeed.number;
        }
        HighScore.text = "HI " + (highScoreInt).ToString("00000");

        /*
         * It prepares the opportunity to show ads later, 
         * but here it also shows different banner ads per game under the donation period.
         */
        adObj.ShowBanner();
        adCount++;
    }

    private void StartAgain()
    {
        // The player's continuous repetitive movement for the collision is prevented.
        crashanim.SetBool("iscrashed", false);

        /*
         * For a while, all game objects and birds are destroyed,
         * Also, the text shows arrangements regarding the game, which is then deactivated again.
         * Restart class is instated in which scores are counted.
         */
        gameOverText.SetActive(false);
        scoreButton.SetActive(false);
        restartButton.SetActive(false);


        // Leftover obstacles and birds are removed before play resumes, so the player does not
        // collide with what ended the last game.
        GameObject[] allObstacle = GameObject.FindGameObjectsWithTag("Object");
        foreach (GameObject item in allObstacle)
        {
            Destroy(item);
        }
        GameObject[] allObstacleB = GameObject.FindGameObjectsWithTag("Bird");
        foreach (GameObject item in allObstacleB)
        {
            Destroy(item);
        }
        // Score and speed go back to their start values before StartGame sets timeScale to 1.
        scoreAndSpeed.Restart();

        // The game restarts.
        StartGame();

        // No other new frame exists, so let's just give permission for the frame control before the new frame.
        restartAgainPermission = false;

        // Banner Ad is dispeared when the game started 
        adObj.HideBanner();
    }

    /*
     * Oncollider event for Unity.
     * There is also onCollision here, but variables are met in a Collided Reben rather than a thin Collider.
     * This function controls specially two datas 
     */
    void OnTriggerEnter2D(Collider2D col)
    {
        // This only sets flags. The game-over work runs in the next Update, and several hits in
        // one frame still end the game once.
        if (col.tag == "Object" || col.tag == "Bird")
        {

            // Game is over and make sure some conditions to finish game like the player to hit to obstacle is not player comes back from that object offside
            isEnd = true;
            // Send information to close the game.
            scoreUp = true;

        }
    }
}
