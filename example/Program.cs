// Starts the game as the host does, then delivers the player's input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Main_menu is registered first, so it sits at build index 0 and levels 1 to 30 sit at indices 1
// to 30.
Scenes.Register();
Engine.Launch("Main_menu");
string line;
while ((line = Console.ReadLine()) != null)
{
    // The count of 2 keeps everything after the first word together as the name, so "click Arrow
    // Up" names "Arrow Up"; the Trim below strips spaces left at its edges.
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string name = words.Length > 1 ? words[1].Trim() : "";
    // Only click, hover and leave set found, so only they can print the no-object message.
    bool found = true;
    switch (words[0])
    {
        case "click": found = Engine.Click(name); break;
        case "hover": found = Engine.Hover(name); break;
        case "leave": found = Engine.Leave(name); break;
        // A wait whose number fails to parse falls through to default and prints Unknown command;
        // the invariant culture makes "0.5" parse on any locale.
        case "wait" when float.TryParse(name, CultureInfo.InvariantCulture, out var seconds): Engine.Run(seconds); break;
        case "look": Look(); break;
        default: Console.WriteLine("Unknown command: " + line); break;
    }
    if (!found) Console.WriteLine("No active object is named " + name);
}

static void Look()
{
    Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
    foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
    {
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        Quaternion turn = o.transform.rotation;
        // For a turn about z alone, the angle is 2·atan2(z, w); AngleAxis(90, forward) gives z =
        // sin 45°, w = cos 45°, which prints 90°.
        Console.WriteLine("  " + o.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " [" + image.sprite?.name + "]" : "")
            + " at " + o.transform.position + (turn.Equals(Quaternion.identity) ? "" : $" turned {2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI:0}°"));
    }
    // The first AudioSource among all objects, active or not.
    var music = Engine.objects.Select(o => o.GetComponent<AudioSource>()).FirstOrDefault(a => a != null);
    Console.WriteLine(music == null ? "No music" : music.isPlaying ? "Music playing" : "Music paused");
}
