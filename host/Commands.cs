/*
 * Turns one typed line into one action on the running scene: the first word picks the action, the
 * rest name objects, a method, a value or seconds. Objects are found by name among active ones
 * only, and scripts are reached by SendMessage, as a press or a contact would reach them. Time
 * passes only through wait, in fixed frames of Engine.Frame, and each line that returns normally
 * ends in Engine.Flush, so destroyed objects and a requested scene load are in place before the
 * next line is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's commands, one a line: load, click, set, trigger, leave, collide, wait and show.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Seconds per simulated frame; wait 1 runs 50 frames and wait 0.5 runs 25.
    /// </summary>
    public const float frameTime = 0.02f;

    public static void Run(string line)
    {
        // Repeated spaces give no empty words, and a blank line gives none at all and is ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A missing word indexes past the array and a bad number or boolean fails to parse; both
        // are caught below and reported instead of ending the host.
        try
        {
            switch (words[0])
            {
                case "load":
                    // A number is read as a build index and anything else as a scene name; the
                    // load itself only happens at Engine.Flush at the end of this method.
                    if (int.TryParse(words[1], out var index)) SceneManager.LoadScene(index);
                    else SceneManager.LoadScene(words[1]);
                    break;
                case "click":
                    // Words are object, method and an optional argument, so "click X M 2" sends M
                    // to X with the int 2; without a fourth word the argument is null, and an
                    // object that wasn't found is skipped after Find's message.
                    Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "set":
                    Set(Find(words[1]), words[2]);
                    break;
                case "trigger":
                    Contact(words[1], words[2], "OnTriggerEnter2D");
                    break;
                case "leave":
                    Contact(words[1], words[2], "OnTriggerExit2D");
                    break;
                case "collide":
                    Contact(words[1], words[2], "OnCollisionEnter2D");
                    break;
                case "wait":
                    // Seconds are rounded to whole frames, so anything under 0.01, or a negative
                    // time, runs no frame.
                    for (int frame = (int)Math.Round(float.Parse(words[1]) / frameTime); frame > 0; frame--)
                        Engine.Frame(frameTime);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    // Flush below still runs after an unknown command.
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("can't read: " + line);
        }
        Engine.Flush();
    }

    static GameObject Find(string name)
    {
        // With several active objects of one name, the first one made is returned.
        var found = GameObject.Find(name);
        if (found == null) Console.WriteLine("no active object named " + name);
        return found;
    }

    /// <summary>
    /// Tries int, then float, then bool: "3" gives the int 3, "3.5" the float 3.5, "true" a bool,
    /// and anything else stays a string.
    /// </summary>
    static object Argument(string word)
    {
        if (int.TryParse(word, out var whole)) return whole;
        if (float.TryParse(word, out var number)) return number;
        if (bool.TryParse(word, out var flag)) return flag;
        return word;
    }

    static void Set(GameObject target, string value)
    {
        // A Scrollbar is used before a Toggle when an object has both; a value that doesn't parse
        // throws FormatException into Run's handler, and a null target was already reported by
        // Find.
        if (target?.GetComponent<Scrollbar>() is Scrollbar bar) bar.value = float.Parse(value);
        else if (target?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
        else if (target != null) Console.WriteLine(target.name + " has no Scrollbar or Toggle");
    }

    static void Contact(string first, string second, string message)
    {
        var a = Find(first);
        var b = Find(second);
        if (a == null || b == null) return;
        // Only the first enabled collider of each object counts; without one on either side
        // nothing is sent.
        var aCollider = a.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
        var bCollider = b.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
        if (aCollider == null || bCollider == null)
        {
            Console.WriteLine($"no contact: {first} and {second} both need an enabled Collider2D");
            return;
        }
        bool collision = message == "OnCollisionEnter2D";
        // Each side gets the other: its Collider2D for triggers, or a Collision2D wrapping the
        // other object for collisions; objects without a handler stay silent.
        a.SendMessage(message, collision ? new Collision2D(b) : bCollider, SendMessageOptions.DontRequireReceiver);
        b.SendMessage(message, collision ? new Collision2D(a) : aCollider, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>One line per active object: name, position and the visible state of its parts.</summary>
    static void Show()
    {
        foreach (var gameObject in Engine.Objects)
        {
            var transform = gameObject.transform;
            var parts = new List<string>();
            // Rotation is listed only when not 0 and scale only when not 1 on x or y.
            if (transform.eulerAngles.z != 0) parts.Add($"rotation {transform.eulerAngles.z:0.##}");
            if (transform.localScale.x != 1 || transform.localScale.y != 1) parts.Add("scale " + Pair(transform.localScale));
            // Each component gives one entry or null; enabled canvases and colliders, idle
            // animators and still bodies give null and are dropped at printing.
            foreach (var part in gameObject.GetComponents<Component>())
                parts.Add(part switch
                {
                    Text text => (text.enabled ? "" : "off ") + $"\"{text.text.Replace("\n", "\\n")}\"",
                    Canvas canvas => canvas.enabled ? null : "canvas off",
                    Image image => image.enabled ? "image " + Colour(image.color) : "image off",
                    Collider2D collider => collider.enabled ? null : "collider off",
                    Renderer renderer => "colour " + Colour(renderer.color),
                    Scrollbar bar => $"scrollbar {bar.value:0.###}",
                    Toggle toggle => "toggle " + (toggle.isOn ? "on" : "off"),
                    Animator animator => animator.setFlags.Any() ? "animator " + string.Join(" ", animator.setFlags) : null,
                    Rigidbody2D body => body.velocity.x != 0 || body.velocity.y != 0 ? "velocity " + Pair(body.velocity) : null,
                    AudioSource audio => $"audio {(audio.paused ? "paused" : "playing")} at volume {audio.volume}",
                    _ => null,
                });
            // An object at (1, 2) turned 90 degrees prints "name (1, 2), rotation 90".
            Console.WriteLine(gameObject.name + " " + Pair(transform.position) + string.Concat(parts.Where(p => p != null).Select(p => ", " + p)));
        }
    }

    /// <summary>
    /// Z is dropped and "0.##" trims zeros, so (-12, -3, 0) prints as (-12, -3).
    /// </summary>
    static string Pair(Vector3 v) => $"({v.x:0.##}, {v.y:0.##})";

    /// <summary>
    /// All four channels are printed, alpha last, to two decimals.
    /// </summary>
    static string Colour(Color c) => $"({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})";
}
