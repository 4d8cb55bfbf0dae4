// The start: loads the game's scene on the engine stand-in, then runs the engine's loop on commands
// read from standard input, printing what the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Load ();
Engine.Frame ();
Show ();

string line;
while (!Engine.HasQuit && (line = Console.ReadLine ()) != null)
{
    string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string argument = words.Length > 1 ? words[1].Trim () : string.Empty;
    bool isKey = Enum.IsDefined (typeof (KeyCode), argument);
    switch (words.FirstOrDefault ())
    {
        case null:
            continue;
        case "wait" when float.TryParse (argument, out float seconds):
            for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !Engine.HasQuit; ++i)
                Engine.Frame ();
            break;
        case "press" when isKey:
            Engine.Press (Enum.Parse<KeyCode> (argument));
            break;
        case "hold" when isKey:
            Engine.Hold (Enum.Parse<KeyCode> (argument));
            break;
        case "release" when isKey:
            Engine.Release (Enum.Parse<KeyCode> (argument));
            break;
        case "click" when Engine.Drawn.Contains ("button: [" + argument + "]"):
            Engine.ClickButton (argument);
            break;
        default:
            Console.WriteLine ("unknown command, key or button: " + line.Trim ());
            continue;
    }
    // An input is taken in one frame, and its effect shows in the next.
    if (words[0] != "wait")
    {
        Engine.Frame ();
        Engine.Frame ();
    }
    Show ();
}
if (Engine.HasQuit)
    Console.WriteLine ("-- the game has quit");

static void Show ()
{
    Console.WriteLine ($"-- {Engine.Now:0.00} s");
    foreach (string drawn in Engine.Drawn)
        Console.WriteLine (drawn);
    foreach (SpriteRenderer renderer in Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<SpriteRenderer> ()))
    {
        // Only sprites that reach into the 17.8 by 10 unit view around the camera are shown.
        Vector3 offset = renderer == null ? new Vector3 () : renderer.transform.position - Camera.main.transform.position;
        if (renderer != null && renderer.enabled && renderer.sprite != null
            && Math.Abs (offset.x) * 2 < 17.8f + renderer.sprite.bounds.size.x && Math.Abs (offset.y) * 2 < 10f + renderer.sprite.bounds.size.y)
            Console.WriteLine ($"sprite: {renderer.name} {renderer.sprite.name} at {renderer.transform.position}");
    }
    foreach (string sound in Engine.Sounds)
        Console.WriteLine ("sound: " + sound);
    Engine.Sounds.Clear ();
}
