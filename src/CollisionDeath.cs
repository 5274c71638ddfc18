/*
 * Ends the run on contact with an "enemy"-tagged object: shows game over, hides the player, marks
 * the death spot, and sets gameover, which EnemyMover and PowerUps poll to stop.
 */
using UnityEngine;

public class CollisionDeath : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject GameOverObject;
    public GameObject DeathMarker;
    public bool gameover;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Equals("enemy"))
        {
            GameOverObject.SetActive(true);
            PlayerObject.SetActive(false);
            DeathMarker.SetActive(true);
            DeathMarker.transform.position = PlayerObject.transform.position; // last death position
            gameover = true;
            
        }
    }

}
