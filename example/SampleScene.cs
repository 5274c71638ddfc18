// The host's part of the engine: builds SampleScene in code, as the scripts' fields expect, and runs
// its fixed steps, buttons and physics contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class SampleScene
{
    /// <summary>
    /// Creation order is the order of the Start and FixedUpdate passes; Load replaces this list
    /// instead of clearing it.
    /// </summary>
    public static List<GameObject> Objects = new List<GameObject>();

    /// <summary>
    /// Returns the first match in list order, hidden objects included, and null for an unknown
    /// name.
    /// </summary>
    public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

    private static GameObject Add(string name, float x = 0, float y = 0, string tag = "Untagged", bool shown = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.SetActive(shown);
        Objects.Add(gameObject);
        return gameObject;
    }

    // The scene loader that SceneManager.LoadScene calls.
    public static void Load(string sceneName)
    {
        // Only this one scene exists; any other name throws before the old objects are replaced.
        if (sceneName != "SampleScene") throw new ArgumentException("No scene named " + sceneName);
        Objects = new List<GameObject>();
        // Enemies are tagged "enemy" and start at x 30, 32 and 38; the tests treat these as their
        // parked positions.
        var player = Add("Player", -6, -2, "Player");
        Add("Ground", 0, -3);
        var enemies = Add("Enemies");
        var firstEnemy = Add("FirstEnemy", 30, -2, "enemy");
        var secondEnemy = Add("SecondEnemy", 32, -2, "enemy");
        var thirdEnemy = Add("ThirdEnemy", 38, -2, "enemy");
        var powerUps = Add("PowerUps");
        // These four start hidden, so they get no Start call below and no FixedUpdate until
        // something shows them.
        var speedPowerUp = Add("SpeedPowerUp", shown: false);
        var scorePowerUp = Add("ScorePowerUp", shown: false);
        var gameOver = Add("GameOver", shown: false);
        var deathMarker = Add("DeathMarker", shown: false);

        // All fields are wired before the Start pass, so every script's Start sees its references
        // already set.
        player.AddComponent<PlayerMovement>().Body = player.AddComponent<Rigidbody2D>();
        var death = player.AddComponent<CollisionDeath>();
        death.PlayerObject = player;
        death.GameOverObject = gameOver;
        death.DeathMarker = deathMarker;
        var points = player.AddComponent<Points>();
        points.ScoreText = Add("ScoreText").AddComponent<Text>();
        points.HighscoreText = Add("HighscoreText").AddComponent<Text>();
        points.MultiplierText = Add("MultiplierText").AddComponent<Text>();
        points.EnemyObject = enemies;

        var mover = enemies.AddComponent<EnemyMover>();
        mover.FirstEnemy = firstEnemy;
        mover.SecondEnemy = secondEnemy;
        mover.ThirdEnemy = thirdEnemy;
        mover.PlayerObject = player;

        var spawner = powerUps.AddComponent<PowerUps>();
        spawner.SpeedPowerUpObject = speedPowerUp;
        spawner.ScorePowerUpObject = scorePowerUp;
        spawner.PlayerObject = player;
        // Parenting puts the PowerUps object on both pick-ups' transform chain, which
        // GetComponentInParent walks.
        speedPowerUp.transform.parent = powerUps.transform;
        scorePowerUp.transform.parent = powerUps.transform;
        var speed = speedPowerUp.AddComponent<SpeedPowerUp>();
        speed.EnemyObject = enemies;
        speed.PowerUpObject = speedPowerUp;
        var score = scorePowerUp.AddComponent<ScorePowerUp>();
        score.PlayerObject = player;
        score.PowerUpObject = scorePowerUp;

        gameOver.AddComponent<Restart>();

        // Start reaches only objects shown at load time; the hidden ones never receive it from
        // here.
        foreach (var gameObject in Objects.Where(o => o.activeSelf)) gameObject.SendMessage("Start");
    }

    public static void Step(int count)
    {
        // A count of zero or less does nothing; within one pass each object is checked when
        // reached, so one hidden earlier in that pass misses its call.
        for (var i = 0; i < count; i++)
            foreach (var gameObject in Objects)
                if (gameObject.activeSelf) gameObject.SendMessage("FixedUpdate");
    }

    // The jump button.
    public static void Jump() => Find("Player").GetComponent<PlayerMovement>().Jump();

    // A physics contact between the Player and the object of that name; none while either is hidden.
    public static void Hit(string name)
    {
        var player = Find("Player");
        var other = Find(name);
        // Expects a known name, since other is dereferenced here; Program checks Find before
        // calling Hit.
        if (!player.activeSelf || !other.activeSelf) return;
        // Both sides receive the contact, each given the other as its object, the Player first.
        player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
        other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
    }

    // The button on GameOver.
    public static void Restart() => Find("GameOver").GetComponent<Restart>().restart();
}
