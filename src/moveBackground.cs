using UnityEngine;

// Eng: Move background is a script that does the same thing as moveObstacle is, but in this class it moves all background objects in the game
// Tr: Move background, movemobstacle sınıfıyla aynı işi yapan bir scriptin, tüm arkaplan nesnelerini hareket ettirmeye sağlayan sınıftır.
public class moveBackground : MonoBehaviour {

    void Update()

    // Eng: To fringe motion
    // Tr: Hareketin center karesini yakalamak için
    {
        // A fixed 2 units per second that ignores the score, unlike obstacles. It stops while
        // timeScale is 0.
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime * 2);
    }

}
