/*
 * On player contact, lowers EnemyMover speed by 0.3, undoing three of its 0.1 per-pause increases.
 * It then clears PowerUpActive so another power-up can spawn and hides itself; Collected stops
 * repeat triggers.
 */
using UnityEngine;

public class SpeedPowerUp : MonoBehaviour
{
    public GameObject EnemyObject;
    public GameObject PowerUpObject;
    public bool Collected;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Equals("Player") && !Collected)
        {
            PowerUpObject.GetComponentInParent<PowerUps>().PowerUpActive = false;
            EnemyObject.GetComponent<EnemyMover>().speed = EnemyObject.GetComponent<EnemyMover>().speed - 0.3f;
            Collected = true;
            PowerUpObject.SetActive(false);
        }
    }
}
