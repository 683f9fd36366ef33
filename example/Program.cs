using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads "MainMenu" and plays it from standard input, a line at a time.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Line(line);
        }
    }

    public static void Start()
    {
        Levels.Register();
        Engine.LoadLevel("MainMenu");
    }

    // KEY[,KEY...]: one frame with those keys; wait S: S seconds of frames with no key; type TEXT
    // and click LABEL: one frame with that text typed or that button clicked; look: the screen.
    public static void Line(string line)
    {
        string[] none = new string[0];
        line = line.Trim();
        if (line == "look")
        {
            Look();
        }
        else if (line.StartsWith("wait "))
        {
            float seconds = float.Parse(line.Substring(5), CultureInfo.InvariantCulture);
            for (int frame = 0; frame < Math.Round(seconds / Engine.frameTime); frame++)
            {
                Engine.Frame(none, null, null);
            }
        }
        else if (line.StartsWith("type "))
        {
            Engine.Frame(none, null, line.Substring(5));
        }
        else if (line.StartsWith("click "))
        {
            Engine.Frame(none, line.Substring(6), null);
        }
        else if (line != "")
        {
            Engine.Frame(line.Split(',').Select(key => key.Trim()), null, null);
        }
    }

    static void Look()
    {
        Console.WriteLine("level: " + Engine.loadedLevel);
        foreach (var drawn in Engine.drawn)
        {
            Console.WriteLine(drawn.kind + ": " + drawn.text + (drawn.kind == "box" ? " (width " + Math.Round(drawn.rect.width) + ")" : ""));
        }
        foreach (GameObject o in Engine.objects.Where(o => o.active))
        {
            if (o.guiText != null && o.guiText.text != "")
            {
                Console.WriteLine("text: " + o.guiText.text.Replace("\n", " / "));
            }
            if (o.renderer != null && o.renderer.enabled)
            {
                Console.WriteLine("shown: " + o.tag + " " + o.transform.position);
            }
        }
    }
}
