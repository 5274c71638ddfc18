/*
 * Shows the score, the enemy speed as the multiplier, and the stored highscore, and raises the
 * PlayerPrefs highscore whenever the live score passes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour
{
    public int Score;
    public Text ScoreText;
    public Text HighscoreText;
    public Text MultiplierText;
    public GameObject EnemyObject;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when no highscore has been saved yet.
        HighscoreText.text = "Highscore: " + PlayerPrefs.GetInt("highscore").ToString();
    }
    
    void FixedUpdate()
    {
        ScoreText.text = "Your Score: " + Score.ToString();
        MultiplierText.text = "Multiplier: " + EnemyObject.GetComponent<EnemyMover>().speed.ToString();
        // This check runs every tick, so the highscore updates during the run and not only at game
        // over.
        if (PlayerPrefs.GetInt("highscore") < Score)
        {
            PlayerPrefs.SetInt("highscore", Score);
            HighscoreText.text = "Highscore: " + PlayerPrefs.GetInt("highscore").ToString();
        }
    }
}
