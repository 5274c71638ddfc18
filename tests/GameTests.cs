using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scene and PlayerPrefs are static: every test stays in this one class, which xunit runs in turn.
public class GameTests
{
    public GameTests()
    {
        SceneManager.SceneLoader = SampleScene.Load;
        PlayerPrefs.SetInt("highscore", 0);
        SceneManager.LoadScene("SampleScene");
    }

    private static GameObject Find(string name) => SampleScene.Find(name);
    private static T Get<T>(string name) => Find(name).GetComponent<T>();
    private static float X(string name) => Find(name).transform.position.x;

    private static void StepUntil(Func<bool> done, int bound)
    {
        for (var i = 0; i < bound && !done(); i++) SampleScene.Step(1);
        Assert.True(done());
    }

    [Fact]
    public void EnemyCyclePassesAnEnemyAndRaisesSpeedAndScore()
    {
        SampleScene.Step(1);
        var crossing = Array.Find(new[] { "FirstEnemy", "SecondEnemy", "ThirdEnemy" }, name => X(name) < 20);
        var parkedAt = crossing == "FirstEnemy" ? 30 : crossing == "SecondEnemy" ? 32 : 38;
        Assert.Equal(11.9f, X(crossing), 3);
        SampleScene.Step(298);
        Assert.Equal(parkedAt, X(crossing));
        SampleScene.Step(1);
        Assert.Equal(1, Get<Points>("Player").Score);
        Assert.Equal("Multiplier: 1.1", Get<Text>("MultiplierText").text);
    }
}
