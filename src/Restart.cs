/*
 * Reloads SampleScene, which rebuilds its objects and their fields; the PlayerPrefs highscore
 * carries over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void restart()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
