/*
 * Runs a one-enemy-at-a-time loop each physics tick until gameover. It picks one of three enemies
 * at random, places it at x = 12, slides it left, parks it offscreen, then pauses before the next
 * pick. The state moves through spawn, ingame and sleeping, and counter times both phases. Each
 * finished pause raises speed by 0.1 and adds one point to the player's Points score.
 */
using UnityEngine;

public class EnemyMover : MonoBehaviour
{
    System.Random random = new System.Random();
    public GameObject FirstEnemy;
    public GameObject SecondEnemy;
    public GameObject ThirdEnemy;
    public GameObject PlayerObject;
    private bool ingame;
    private bool sleeping;
    public float speed = 1f;
    private int counter;
    private int enemyIndex;
    private GameObject enemy;
    

    void FixedUpdate()
    {
            if (!PlayerObject.GetComponent<CollisionDeath>().gameover)
            {
            if (!ingame & !sleeping)
            {
                enemyIndex = random.Next(0, 3);
                if (enemyIndex == 0)
                {
                    enemy = FirstEnemy;
                }
                if (enemyIndex == 1)
                {
                    enemy = SecondEnemy;
                }
                if (enemyIndex == 2)
                {
                    enemy = ThirdEnemy;
                }
                enemy.transform.position = new Vector3(12, enemy.transform.position.y, 0);
                ingame = true;

            }
            if (ingame)
            {
                counter++;
                // Scaling the tick limit by 1/speed keeps the travel distance fixed. At speed 1
                // the enemy moves 250 ticks × 0.1 = 25 units, from x 12 to -13; at speed 2 it
                // moves 125 ticks × 0.2, also 25 units.
                if (counter >= 250f / speed)
                {
                    sleeping = true;
                    ingame = false;
                    if (enemyIndex == 0)
                    {
                        enemy.transform.position = new Vector3(30, enemy.transform.position.y, 0);
                    }
                    if (enemyIndex == 1)
                    {
                        enemy.transform.position = new Vector3(32, enemy.transform.position.y, 0);
                    }
                    if (enemyIndex == 2)
                    {
                        enemy.transform.position = new Vector3(38, enemy.transform.position.y, 0);
                    }
                    // The reset happens here because the sleeping block below runs in this same
                    // tick and starts counting from 1.
                    counter = 0;
                }
                else
                {
                    enemy.transform.position = new Vector3(enemy.transform.position.x - 0.1f * speed, enemy.transform.position.y, 0);
                }
            }
            if (sleeping)
            {
                counter++;
                // The pause also shortens with speed: it is 50 ticks at speed 1 and 46 ticks at
                // 1.1, since 50 / 1.1 ≈ 45.45.
                if (counter >= 50f / speed)
                {
                    counter = 0;
                    sleeping = false;
                    speed = speed + 0.1f;
                    PlayerObject.GetComponent<Points>().Score += 1;
                }
            }
            }
    }
}
