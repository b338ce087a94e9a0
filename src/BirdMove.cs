/*
 * Moves this object left every frame at a randomly chosen base speed of 4.5 or 5.5, scaled by the
 * player's increaseFactor.
 */
using UnityEngine;

public class BirdMove : MonoBehaviour
{
    private ScoreAndSpeed speed;
    public float birdSpeed;
    void Start()
    {
        GameObject player = GameObject.FindWithTag("Player");
        speed = player.GetComponent<ScoreAndSpeed>();
        int random = Random.Range(0, 2);
        switch (random)
        {
            case 0:
                this.birdSpeed = 4.5f;
                break;
            case 1:
                this.birdSpeed = 5.5f;
                break;
        }
        

    }
    // Update is called once per frame
    void Update()
    {

        // Even with increaseFactor 0, the +0.1 keeps it moving: 4.5 × 0.1 × 6 = 2.7 units per
        // second.
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime * birdSpeed * (speed.increaseFactor + 0.1f) * 6);
    }
}
