using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part with the scenes. It builds them from the scene table, runs their
/// frames and passes the player's typed commands on, one command a line, each ending with a frame.
/// </summary>
public class Player
{
    public static void Main()
    {
        Player player = new Player();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            player.Run(line);
    }

    public Player()
    {
        Scenes.Register();
        Engine.Reset("MainMenu");
    }

    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click": Click(argument); break;
            case "tap": Mouse(argument, null); break;
            case "drag":
                string[] parts = argument.Split(' ');
                Mouse(string.Join(" ", parts.SkipLast(2)), new Vector3(Number(parts[^2]), Number(parts[^1]), 0));
                break;
            case "back": Engine.ReleaseKey(KeyCode.Escape); break;
            case "wait":
                for (int frames = (int)Math.Round(Number(argument) * 60); frames > 1; frames--) Engine.Frame();
                break;
            case "load": Application.LoadLevel(argument); break;
            case "show": Show(); break;
            case "": break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
        Engine.Frame();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Presses a button only if it is on screen, enabled and interactable.</summary>
    static void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name + " on screen");
        else if (!button.enabled || !button.interactable) Console.WriteLine(name + " can't be pressed");
        else button.onClick.Invoke();
    }

    /// <summary>OnMouseDown, then OnMouseDrag at the target with one frame, then OnMouseUp, as Unity's OnMouse messages reach only active objects with an enabled collider.</summary>
    static void Mouse(string name, Vector3? dragTo)
    {
        GameObject target = GameObject.Find(name);
        BoxCollider2D collider = target?.GetComponent<BoxCollider2D>();
        if (collider == null || !collider.enabled)
        {
            Console.WriteLine("nothing to touch at " + name);
            return;
        }
        Input.mousePosition = target.transform.position;
        target.SendMessage("OnMouseDown");
        if (dragTo != null)
        {
            Input.mousePosition = dragTo.Value;
            target.SendMessage("OnMouseDrag");
            Engine.Frame();
        }
        target.SendMessage("OnMouseUp");
    }

    /// <summary>What the player would see and hear: each active object, its text, whether a button can be pressed and where a sprite stands.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject obj in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = "  " + obj.name;
            Text text = obj.GetComponent<Text>();
            if (text != null) line += " \"" + text.text + "\"";
            Button button = obj.GetComponent<Button>();
            if (button != null) line += button.enabled && button.interactable ? " [button]" : " [button, off]";
            if (obj.GetComponent<SpriteRenderer>() != null) line += " at " + obj.transform.position;
            string sounds = string.Join(", ", obj.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));
            if (sounds != string.Empty) line += " playing " + sounds;
            Console.WriteLine(line);
        }
    }
}
