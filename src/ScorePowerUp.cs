/*
 * On player contact, adds five points to the player's Points score, clears PowerUpActive so the
 * spawner can continue, and hides itself; Collected blocks repeat awards until PowerUps resets it.
 */
using UnityEngine;

public class ScorePowerUp : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject PowerUpObject;
    public bool Collected;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Equals("Player") && !Collected)
        {
            PowerUpObject.GetComponentInParent<PowerUps>().PowerUpActive = false;
            PlayerObject.GetComponent<Points>().Score = PlayerObject.GetComponent<Points>().Score + 5;
            Collected = true;
            PowerUpObject.SetActive(false);
        }
    }
}
