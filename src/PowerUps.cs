/*
 * Spawns one power-up at a time until gameover. After a 500-tick warm-up, each tick has a 1-in-750
 * chance to show either the speed or the score power-up at a random spot. The active one drifts
 * left 0.1 per tick and is hidden once x passes -9. The power-ups clear PowerUpActive themselves
 * when collected, which allows the next spawn.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public GameObject SpeedPowerUpObject;
    public GameObject active;
    public GameObject PlayerObject;
    public GameObject ScorePowerUpObject;
    private float x;
    private float y;
    public bool PowerUpActive;
    private int counter;
    private int powerUpIndex;
    System.Random random = new System.Random();
    

    void FixedUpdate()
    {
        if (!PlayerObject.GetComponent<CollisionDeath>().gameover)
        {
            // counter stops at 500, so once it reaches that value this branch runs on every tick.
            if (counter == 500)
            {
                if (!PowerUpActive)
                {
                    if (random.Next(0, 750) == 0)
                    {
                        powerUpIndex = random.Next(0, 2);
                        if (powerUpIndex == 0)
                        {
                            active = SpeedPowerUpObject;
                        }
                        if (powerUpIndex == 1)
                        {
                            active = ScorePowerUpObject;
                        }
                        // Next excludes its upper bound, so x spans -3.5 to 5.9 and y spans -2.0
                        // to 1.4.
                        x = random.Next(-35, 60) / 10f;
                        y = random.Next(-20, 15) / 10f;
                        PowerUpActive = true;
                        active.SetActive(true);
                        // Both flags are reset so that whichever object is active can be collected
                        // again.
                        SpeedPowerUpObject.GetComponent<SpeedPowerUp>().Collected = false;
                        ScorePowerUpObject.GetComponent<ScorePowerUp>().Collected = false;
                        active.transform.position = new Vector3(x, y, 0);
                    }
                }
                if (PowerUpActive)
                {
                    active.transform.position = new Vector3(active.transform.position.x - 0.1f, active.transform.position.y, 0);

                    if (active.transform.position.x < -9)
                    {
                        PowerUpActive = false;
                        active.GetComponentInParent<PowerUps>().PowerUpActive = false;
                        active.SetActive(false);
                    }

                }
                
            }
            if (counter < 500)
            {
                counter++;
            }
        }
    }
}
