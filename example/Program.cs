// The start: loads SampleScene and reads commands from standard input, one a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LoadScene calls SceneLoader directly, so the loader must be set first; calling it while still
// null would throw NullReferenceException.
SceneManager.SceneLoader = SampleScene.Load;
SceneManager.LoadScene("SampleScene");
string line;
// ReadLine returns null at end of input, which ends the loop.
while ((line = Console.ReadLine()) != null)
{
    // Repeated spaces give no empty words, and a blank line gives none at all, so its command is
    // "" and falls through to the usage text.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var command = words.Length > 0 ? words[0] : "";
    // Each command also checks its word count, so "step x" failing TryParse or "hit" with an
    // unknown name prints the usage text instead.
    if (command == "step" && words.Length == 2 && int.TryParse(words[1], out var count)) SampleScene.Step(count);
    else if (command == "jump" && words.Length == 1) SampleScene.Jump();
    else if (command == "hit" && words.Length == 2 && SampleScene.Find(words[1]) != null) SampleScene.Hit(words[1]);
    else if (command == "restart" && words.Length == 1) SampleScene.Restart();
    else
    {
        Console.WriteLine("Commands: step N | jump | hit NAME | restart");
        // Skipping the dump leaves bad input with only the usage line as output.
        continue;
    }
    foreach (var gameObject in SampleScene.Objects)
    {
        var text = gameObject.GetComponent<Text>();
        Console.WriteLine($"{gameObject.name} {(gameObject.activeSelf ? "shown" : "hidden")} {gameObject.transform.position}{(text == null ? "" : " \"" + text.text + "\"")}");
    }
    // Find ignores visibility, so this still works after the Player is hidden by a death.
    var velocity = SampleScene.Find("Player").GetComponent<Rigidbody2D>().velocity;
    Console.WriteLine($"Player velocity: ({velocity.x}, {velocity.y})");
    Console.WriteLine();
}
