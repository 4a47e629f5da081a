// The host's part: what the Unity player does for the game here. It opens the prefs file, builds
// the scenes (Scenes.cs), opens the menu, then runs a frame after each typed command and prints
// the screen: the scene index, the camera, and each active object under the Canvas.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads scene 1 and runs one frame before the first print, so the first screen shown already
    /// reflects that frame.
    /// </summary>
    public static void Main(string[] args)
    {
        PlayerPrefs.Open(args.Length > 0 ? args[0] : "playerprefs.txt");
        Scenes.Register();
        SceneManager.LoadScene(1);
        Host.Frame();
        Print();
        string line;
        // The loop ends when a frame sets Host.quit or when input runs out; blank lines are
        // skipped without a frame or a print.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            try { Command(line.Trim()); }
            catch (Exception e) { Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e)); }
            Print();
        }
    }

    static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "0.5" parse the same on any locale; a missing word throws, and
        // Main reports it.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            // wait returns before the trailing Host.Frame, unlike the other commands.
            case "wait": Host.Wait(Number(1)); return;
            case "press": Input.Press((int)Number(1), Number(2), Number(3)); break;
            case "move": Input.Move(Number(1), Number(2)); break;
            case "release": Input.Release((int)Number(1)); break;
            // The value is the rest of the line after the first word, so it may hold spaces:
            // "Score.text hello world" gives value "hello world", and "MyDelegate.OnYes" gives
            // null.
            default: Click(words[0], words.Length > 1 ? line.Substring(words[0].Length).Trim() : null); break;
        }
        Host.Frame();
    }

    /// <summary>NAME.MEMBER [VALUE]: calls a public method or sets a public field of the last active object by that name or with a component of that type.</summary>
    static void Click(string target, string value)
    {
        // A target without a dot makes Substring throw, which Main reports as an error.
        int dot = target.LastIndexOf('.');
        string name = target.Substring(0, dot), member = target.Substring(dot + 1);
        // Reversed, so the last active object's last component is tried first, and a dialog added
        // later wins over an earlier one with the same name.
        foreach (var c in Host.Active().SelectMany(g => g.GetComponents<Component>()).Reverse())
        {
            if (c.name != name && c.GetType().Name != name) continue;
            // A method matches only when its parameter count fits: none without a value, one with
            // a value.
            var method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == (value == null ? 0 : 1));
            if (method != null)
            {
                // The text is converted to the parameter's type, e.g. "3" to an int.
                method.Invoke(c, value == null ? null : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                return;
            }
            // Fields are tried only when a value is given; otherwise the search goes on to earlier
            // components.
            var field = c.GetType().GetField(member);
            if (field != null && value != null)
            {
                field.SetValue(c, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        Console.WriteLine("Nothing to click: " + target);
    }

    static void Print()
    {
        var camera = Camera.main;
        Console.WriteLine("== scene " + SceneManager.GetActiveScene().buildIndex
            + (camera == null ? "" : ", camera at " + camera.transform.position + " facing " + camera.transform.forward));
        var canvas = GameObject.Find("Canvas");
        if (canvas != null) Show(canvas.transform, "  ");
    }

    static void Show(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            var g = parent.GetChild(i).gameObject;
            // An inactive child is skipped together with its whole subtree.
            if (!g.activeSelf) continue;
            var text = g.GetComponent<Text>();
            var image = g.GetComponent<Image>();
            var button = g.GetComponent<Button>();
            // A printed line looks like: Yes "OK" fill 1 [button].
            Console.WriteLine(indent + g.name
                + (text == null ? "" : " \"" + text.text + "\"")
                + (image == null ? "" : " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture) + (image.sprite == null ? "" : " sprite " + image.sprite.name))
                + (button == null ? "" : button.interactable ? " [button]" : " [button, locked]"));
            Show(g.transform, indent + "  ");
        }
    }
}
