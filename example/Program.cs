// The host that Unity would be: builds the game's scene in code and runs its frames on typed input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        BuildScene();
        string line;
        // Input ends either when a script has called Application.Quit or when the console has no
        // more lines (ReadLine gives null).
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>A fresh scene of the six scripts, as the game's scene holds them.</summary>
    public static void BuildScene()
    {
        // Resetting first empties the shared static scene, so calling BuildScene again, as each
        // test does, never adds a second copy of every object.
        Engine.Reset();
        // GUIElement hit tests multiply transform positions by these sizes; for example, the Quit
        // text at 0.05, 0.5 sits at pixel 24, 400.
        Screen.width = 480;
        Screen.height = 800;
        AudioClip clip = new AudioClip { name = "shake" };

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<AudioSource>();
        Shake shake = camera.AddComponent<Shake>();
        shake.power1 = 100;
        shake.myClip = clip;

        // Passing true keeps the dice and its body out of the scene, like a prefab, so only
        // instantiated copies are seen by Find and the tag lookups.
        GameObject dice = new GameObject("Dice", true) { tag = "Finish" };
        GameObject body = new GameObject("Dice body", true) { tag = "Respawn" };
        // Setting the parent adds the body to the dice's children, and that list is what makes a
        // copy of the dice bring its body along.
        body.transform.parent = dice.transform;
        body.AddComponent<Rigidbody>();
        for (int count = 1; count <= 3; count++)
        {
            // There is one button for each count 1 to 3: TdiceN1 gets Cnt 1, and so on.
            InitDices button = Texture("TdiceN" + count, 50).AddComponent<InitDices>();
            button.Cnt = count;
            button.Dice = dice;
        }

        foreach (var (name, size) in new[] { ("Dralator3", 50), ("TGPlus", 40), ("TFb", 32), ("TTwiter", 34) })
            Texture(name, size).AddComponent<OpenUrlSt>().StrX = "https://example.org/" + name;

        GameObject quit = new GameObject("Quit");
        quit.transform.position = new Vector3(0.05f, 0.5f, 0);
        quit.AddComponent<GUIText>().text = "Quit";
        quit.AddComponent<Quit>();

        GameObject info = new GameObject("Help");
        info.transform.position = new Vector3(0.05f, 0.6f, 0);
        info.AddComponent<GUIText>().text = "Tap a dice button, then shake.";
        info.AddComponent<ScreenInfo>();

        GameObject tester = Texture("Shake test", 50);
        tester.transform.position = new Vector3(0.5f, 0.5f, 0);
        tester.AddComponent<AudioSource>();
        tester.AddComponent<test>().myClip = clip;
    }

    /// <summary>
    /// The texture starts at position zero with a size by size inset at 0, 0, so only a script that
    /// moves it changes where it is hit.
    /// </summary>
    static GameObject Texture(string name, float size)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, size, size);
        return gameObject;
    }

    /// <summary>
    /// touch X Y, click X Y, move X Y and accel X Y Z each last one frame; wait S runs frames for S
    /// seconds. A line that is none of these is said so and skipped.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] values = words.Skip(1).Select(w => float.TryParse(w, out float v) ? v : float.NaN).ToArray();
        // For example, "touch 300 30" gives form "touch2". A word that is not a number gives NaN,
        // and a blank line gives no words; both give the empty form, which falls to the default
        // case.
        string form = words.Length == 0 || values.Any(float.IsNaN) ? "" : words[0] + values.Length;
        switch (form)
        {
            case "touch2":
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(values[0], values[1]) } };
                break;
            case "click2":
            case "move2":
                // The pointer is kept after the frame, so a moved or clicked pointer keeps
                // hovering until it moves again.
                Engine.Pointer = new Vector2(values[0], values[1]);
                Engine.Click = form == "click2";
                break;
            case "accel3":
                Input.acceleration = new Vector3(values[0], values[1], values[2]);
                break;
            case "wait1":
                // This counts in real frame time, not game time; for example, wait 0.2 runs 0.2 /
                // 0.02 = 10 frames, and a value under half a frame runs none.
                for (int frame = (int) MathF.Round(values[0] / Engine.FrameTime); frame > 0; frame--)
                    Engine.Frame();
                return;
            default:
                Console.WriteLine($"Cannot read \"{line}\"; skipped");
                return;
        }
        // The frame runs with the new input, then touches, acceleration and click go back to rest,
        // so each of them lasts exactly that one frame.
        Engine.Frame();
        Input.touches = new Touch[0];
        Input.acceleration = Engine.AtRest;
        Engine.Click = false;
    }
}
