/*
 * Tests drive the scene through SampleScene's Step, Jump, Hit and Restart, then check positions,
 * visibility, texts, velocity, score and the saved highscore. The constructor resets the highscore
 * to 0 and reloads the scene before each test, since the scene and PlayerPrefs are static and
 * would otherwise carry over from the previous test. StepUntil advances one step at a time up to a
 * bound and fails the test if its condition never holds.
 */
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
        // Set here as well, because the tests never run Program's top-level code.
        SceneManager.SceneLoader = SampleScene.Load;
        // Reset before loading so that each test's fresh scene starts from a highscore of 0.
        PlayerPrefs.SetInt("highscore", 0);
        SceneManager.LoadScene("SampleScene");
    }

    private static GameObject Find(string name) => SampleScene.Find(name);
    private static T Get<T>(string name) => Find(name).GetComponent<T>();
    private static float X(string name) => Find(name).transform.position.x;

    private static void StepUntil(Func<bool> done, int bound)
    {
        // The condition is checked before each step, so nothing steps if it already holds; hitting
        // the bound leaves done false and the assert fails.
        for (var i = 0; i < bound && !done(); i++) SampleScene.Step(1);
        Assert.True(done());
    }

    [Fact]
    public void EnemyCyclePassesAnEnemyAndRaisesSpeedAndScore()
    {
        SampleScene.Step(1);
        // The one enemy under x 20 after the first step is the one crossing; the rest stay parked.
        var crossing = Array.Find(new[] { "FirstEnemy", "SecondEnemy", "ThirdEnemy" }, name => X(name) < 20);
        // Maps the enemy back to its load position from SampleScene.Load.
        var parkedAt = crossing == "FirstEnemy" ? 30 : crossing == "SecondEnemy" ? 32 : 38;
        Assert.Equal(11.9f, X(crossing), 3);
        // After 299 steps in total the enemy is expected back at its parked x; step 300 should
        // then give one point and a multiplier of 1.1.
        SampleScene.Step(298);
        Assert.Equal(parkedAt, X(crossing));
        SampleScene.Step(1);
        Assert.Equal(1, Get<Points>("Player").Score);
        Assert.Equal("Multiplier: 1.1", Get<Text>("MultiplierText").text);
    }

    [Fact]
    public void JumpWorksOnceUntilAContact()
    {
        SampleScene.Jump();
        SampleScene.Jump();
        // Rigidbody2D.AddForce adds the force to the velocity at mass 1, so 7.5 after two calls
        // shows that the second jump added nothing.
        Assert.Equal(7.5f, Get<Rigidbody2D>("Player").velocity.y);
        SampleScene.Hit("Ground");
        SampleScene.Jump();
        // After a contact, one more jump adds another 7.5, making 15.
        Assert.Equal(15f, Get<Rigidbody2D>("Player").velocity.y);
    }

    [Fact]
    public void AnEnemyEndsTheRunAndGroundDoesNot()
    {
        // Ten steps set the enemies moving first, so the later position sum shows whether they
        // stop.
        SampleScene.Step(10);
        SampleScene.Hit("Ground");
        Assert.False(Find("GameOver").activeSelf);
        SampleScene.Hit("SecondEnemy");
        Assert.True(Find("GameOver").activeSelf);
        Assert.False(Find("Player").activeSelf);
        Assert.True(Find("DeathMarker").activeSelf);
        // The marker is expected at the Player's load position, printed with two decimals.
        Assert.Equal("(-6.00, -2.00, 0.00)", Find("DeathMarker").transform.position.ToString());
        var positions = X("FirstEnemy") + X("SecondEnemy") + X("ThirdEnemy");
        SampleScene.Step(300);
        // An unchanged sum of x values over 300 steps shows that the enemies stay still after the
        // death.
        Assert.Equal(positions, X("FirstEnemy") + X("SecondEnemy") + X("ThirdEnemy"));
        Assert.Equal(0, Get<Points>("Player").Score);
    }

    [Fact]
    public void HighscoreIsShownAndFollowsOnlyAHigherScore()
    {
        PlayerPrefs.SetInt("highscore", 2);
        // Reloaded after setting 2, so the highscore text is expected to show the stored value
        // right after loading.
        SceneManager.LoadScene("SampleScene");
        Assert.Equal("Highscore: 2", Get<Text>("HighscoreText").text);
        StepUntil(() => Get<Points>("Player").Score == 2, 1000);
        SampleScene.Step(1);
        // One step after the score reaches 2, the stored value stays 2: a score equal to the
        // highscore does not replace it.
        Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
        StepUntil(() => Get<Points>("Player").Score == 3, 1000);
        SampleScene.Step(1);
        Assert.Equal(3, PlayerPrefs.GetInt("highscore"));
        Assert.Equal("Highscore: 3", Get<Text>("HighscoreText").text);
        Assert.Equal("Your Score: 3", Get<Text>("ScoreText").text);
    }

    [Fact]
    public void APickUpShowsAfter500StepsAndSlidesOff()
    {
        bool Shown() => Find("SpeedPowerUp").activeSelf || Find("ScorePowerUp").activeSelf;
        SampleScene.Step(500);
        // No pick-up is expected within the first 500 steps.
        Assert.False(Shown());
        StepUntil(Shown, 100000);
        var pickUp = Find("SpeedPowerUp").activeSelf ? "SpeedPowerUp" : "ScorePowerUp";
        var position = Find(pickUp).transform.position;
        // Adding 0.1 allows for one move in the step that showed it; each bound has 0.001 of slack
        // for float rounding.
        Assert.InRange(position.x + 0.1f, -3.501f, 5.901f);
        Assert.InRange(position.y, -2.001f, 1.401f);
        SampleScene.Step(1);
        // Each further step is expected to move it 0.1 to the left, compared to three decimals.
        Assert.Equal(position.x - 0.1f, X(pickUp), 3);
        StepUntil(() => !Shown(), 200);
        // It should hide again within 200 steps, just left of x -9.
        Assert.InRange(X(pickUp), -9.11f, -9.001f);
    }

    [Fact]
    public void SpeedPickUpLowersTheSpeed()
    {
        StepUntil(() => Find("SpeedPowerUp").activeSelf, 100000);
        var mover = Get<EnemyMover>("Enemies");
        var speed = mover.speed;
        SampleScene.Hit("SpeedPowerUp");
        Assert.Equal(speed - 0.3f, mover.speed);
        Assert.False(Find("SpeedPowerUp").activeSelf);
        SampleScene.Step(1);
        // The multiplier text is expected to show the lowered speed once a step has run.
        Assert.Equal("Multiplier: " + mover.speed, Get<Text>("MultiplierText").text);
    }

    [Fact]
    public void ScorePickUpAddsFive()
    {
        StepUntil(() => Find("ScorePowerUp").activeSelf, 100000);
        var score = Get<Points>("Player").Score;
        SampleScene.Hit("ScorePowerUp");
        Assert.Equal(score + 5, Get<Points>("Player").Score);
        Assert.False(Find("ScorePowerUp").activeSelf);
    }

    [Fact]
    public void RestartLoadsTheSceneAnew()
    {
        // By the enemy-cycle test, 300 steps give a score of 1, which should become the highscore
        // before the run ends.
        SampleScene.Step(300);
        SampleScene.Hit("FirstEnemy");
        SampleScene.Restart();
        Assert.Equal(0, Get<Points>("Player").Score);
        Assert.Equal(1f, Get<EnemyMover>("Enemies").speed);
        Assert.True(Find("Player").activeSelf);
        Assert.False(Find("GameOver").activeSelf);
        // PlayerPrefs outlives the reload, so the highscore of 1 is still shown after the scene is
        // rebuilt.
        Assert.Equal("Highscore: 1", Get<Text>("HighscoreText").text);
    }
}
