using UnityEngine;
using System.Collections;

// Require components 
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(Animator))]
public class PlayerController : MonoBehaviour {

    // Define variables
    private bool Grounded = true;

    private Rigidbody2D rb;
    private Animator animator;
    private BoxCollider2D collide;

    // Swipe variables
    private Vector2 fingerStartPos = Vector2.zero;
    private bool isSwipe = false;
    /// <summary>
    /// This is in screen pixels. A finger that ends 50 px or less from where it began counts as a
    /// tap, not a swipe.
    /// </summary>
    private float minSwipeDist = 50f;

    // Use this for initialization
    void Start()
    {
        // Allocation
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        collide = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

        // Check if the screen is touched
        if (Input.touchCount > 0)
        {
            // Get touches in temporary array
            foreach (Touch touch in Input.touches)
            {
                // Every touch is handled in turn and all share fingerStartPos and isSwipe, so a
                // second finger's Began restarts the measurement for the first.
                switch (touch.phase)
                {

                    case TouchPhase.Began:
                        // The phase that occurs when touching, analyzes whether the user makes swipe
                        isSwipe = true;
                        fingerStartPos = touch.position;
                        break;
                    case TouchPhase.Canceled:
                        // This control is done to avoid multi touch and tap.
                        isSwipe = false;
                        break;
                    case TouchPhase.Moved:
                        // This control is done to avoid multi touch and tap.
                        isSwipe = true;
                        break;
                    // A finger held still drops any duck early and restores the standing collider,
                    // even before BendingWait finishes.
                    case TouchPhase.Stationary:
                        // Stationary phase is the phase where the player's finger stops moving
                        // In that case, swipe does not work as expected, so the player's animation shows the standart running animation.
                        animator.SetBool("isBending", false);
                        collide.size = new Vector2(0.5f, 0.9f);
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:

                        // When the game is over, sometimes another swipe is inserted in the background
                        // The game behind the game over panel speeds up
                        // The game runs at the beginning of the next game and the player ends up before the game starts.
                        // For this reason it is provided that there is no touch.
                        if(Time.timeScale==0) 
                        {
                            // timeScale 0 means the game is before start, paused or over. The
                            // swipe that starts or restarts play must not also jump or duck.
                            break;
                        }

                        // Distance is measured from Began to Ended only. The path in between is
                        // ignored.
                        float swipeDist = (touch.position - fingerStartPos).magnitude;
                        // In case of swipe
                        if (isSwipe && swipeDist > minSwipeDist)
                        {
                            Vector2 swipeValue = touch.position - fingerStartPos;
                            Vector2 Direction = Vector2.zero;
                            // Choose direction with touch position
                            if (Mathf.Abs(swipeValue.x) > Mathf.Abs(swipeValue.y))
                            {
                                // The larger axis wins and a tie goes to vertical. A horizontal
                                // swipe leaves Direction.y at 0 and does nothing.
                                Direction = Vector2.right * Mathf.Sign(swipeValue.x);
                            }
                            else
                            {
                                Direction = Vector2.up * Mathf.Sign(swipeValue.y);
                            }
                            // Make sure direction is to desired side and checks Grounded not to spoil the game
                            if (Direction.y != 0)
                            {
                                // swipe up 
                                if (Direction.y > 0)
                                {
                                    if (Grounded)
                                    {
                                        // This replaces the current velocity rather than adding to
                                        // it. It only acts when Grounded, so there is no jump in
                                        // mid-air.
                                        rb.velocity = new Vector2(0f, 16f);
                                        animator.SetBool("isBending", false);


                                    }

                                }
                                // swipe down
                                else
                                {
                                    // On the ground a down swipe ducks. In the air it drives the
                                    // player down at 16, cutting a jump short.
                                    if (Grounded)
                                    {
                                        animator.SetBool("isBending", true);
                                        // The duck collider is 1 wide by 0.5 tall, against 0.5 by
                                        // 0.9 standing. Each down swipe starts its own
                                        // BendingWait, and the first one to finish restores
                                        // standing.
                                        collide.size = new Vector2(1f, 0.5f);
                                        StartCoroutine("BendingWait");
                                    }
                                    else
                                        rb.velocity = new Vector2(0f, -16f);

                                }

                            }
                        }
                        // In case of tap 
                        else if (!isSwipe)
                        {
                            // Here, an animation of the player pressing like a tap was not done, so this section is left empty.
                            // Tap controls are used here to make the game more playful, to put a break, maybe pause etc.
                           
                   
                        }

                        break;
                    default:
                        break;
                }
            }
        }

    }

    /*
     * This function is used to make in-game animation during the period when the button is pressed.
     * Makes the section that frequently needed to be reduced to one centered script
     */
    
    private IEnumerator BendingWait()
    {
        // Wait 1.3 sec.
        yield return new WaitForSeconds(1.3f);
        // WaitForSeconds uses scaled time, so a duck in progress holds while the game is paused.
        animator.SetBool("isBending", false);
        collide.size = new Vector2(0.5f, 0.9f);
    }

    // *On ground and jump

    /*
     * OnTriggerEnter is called when "isTrigger" variables of collider is on and attached gameobject get in collider trigger.
     * The ground is recognised by the "Step" tag.
     */

    void OnTriggerEnter2D(Collider2D coll)
    {

        // Grounded starts true so the first jump works before any Step trigger has fired.
        if (coll.tag == "Step")
        {
            Grounded = true;
            animator.SetBool("jumped",false);
        }


    }

    /// <summary>
    /// Leaving a Step collider, for example by jumping, blocks further jumps until a Step is
    /// entered again.
    /// </summary>
    void OnTriggerExit2D(Collider2D coll)
    {

        if (coll.tag == "Step")
        {
            Grounded = false;
            animator.SetBool("jumped", true);
        }


    }
}
