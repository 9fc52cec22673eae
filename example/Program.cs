using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads "Splash", runs the frame loop and turns typed commands, one a line,
/// into the player's input.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 30;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        Directory.CreateDirectory(Application.persistentDataPath);
        Scenes.Register();
        Engine.LoadScene("Splash");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void Run(string line)
    {
        string command = line.Split(' ')[0];
        string[] words = line.Substring(command.Length).Trim().Split(' ');
        string name = line.Substring(command.Length).Trim();
        switch (command)
        {
            case "":
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame(FrameTime);
                break;
            case "click":
                Find<Button>(name).onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = Find<Toggle>(name);
                toggle.isOn = !toggle.isOn;
                toggle.onValueChanged.Invoke(toggle.isOn);
                break;
            case "select":
                Dropdown dropdown = Find<Dropdown>(string.Join(" ", words.SkipLast(1)));
                dropdown.value = int.Parse(words[^1]);
                dropdown.onValueChanged.Invoke(dropdown.value);
                break;
            case "drag":
                GameObject dragged = Press(string.Join(" ", words.SkipLast(2)));
                Input.mousePosition = new Vector3(float.Parse(words[^2], CultureInfo.InvariantCulture), float.Parse(words[^1], CultureInfo.InvariantCulture), 0);
                for (int i = 0; i < 20; i++)
                {
                    Send(dragged, "OnMouseOver", "OnMouseDrag");
                    Engine.Frame(FrameTime);
                }
                Send(dragged, "OnMouseUp");
                break;
            case "tap":
                GameObject tapped = Press(name);
                Send(tapped, "OnMouseOver");
                Engine.Frame(FrameTime);
                Send(tapped, "OnMouseUp");
                break;
            case "key":
                Input.anyKeyDown = true;
                Engine.Frame(FrameTime);
                Input.anyKeyDown = false;
                break;
            case "background":
                foreach (Transform t in Engine.Hierarchy().Where(t => t.gameObject.activeInHierarchy)) Send(t.gameObject, "OnApplicationPause");
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + command);
        }
    }

    /// <summary>
    /// NAME is the whole name of an active object; NAME#N picks the N-th in hierarchy order.
    /// </summary>
    static GameObject Find(string name)
    {
        Match match = Regex.Match(name, @"^(.*)#(\d+)$");
        int n = match.Success ? int.Parse(match.Groups[2].Value) : 1;
        string wanted = match.Success ? match.Groups[1].Value : name;
        GameObject found = Engine.Hierarchy().Select(t => t.gameObject).Where(g => g.name == wanted && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
        return found ?? throw new ArgumentException("no active object " + name);
    }

    static T Find<T>(string name) where T : Component => Find(name).GetComponent<T>() ?? throw new ArgumentException(name + " has no " + typeof(T).Name);

    /// <summary>
    /// Presses at the object's position, if its collider is enabled.
    /// </summary>
    static GameObject Press(string name)
    {
        GameObject target = Find(name);
        if (target.GetComponent<Collider>()?.enabled != true) throw new ArgumentException(name + " cannot be pressed");
        Input.mousePosition = target.transform.position;
        Send(target, "OnMouseDown");
        return target;
    }

    static void Send(GameObject target, params string[] messages)
    {
        foreach (string message in messages)
        {
            foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>()) Engine.SendMessage(b, message);
        }
    }

    /// <summary>
    /// Prints the active objects, indented by depth, with what each shows.
    /// </summary>
    static void Show()
    {
        foreach (Transform t in Engine.Hierarchy().Where(t => t.gameObject.activeInHierarchy).ToList())
        {
            GameObject g = t.gameObject;
            string shows = "";
            if (g.GetComponent<Text>() is Text text) shows += " text \"" + text.text + "\"";
            if (g.GetComponent<Image>() is Image image) shows += " image" + (image.sprite == null ? "" : " " + image.sprite.name) + " color " + image.color;
            if (g.GetComponent<RawImage>() is RawImage raw) shows += " texture " + raw.texture?.name;
            if (g.GetComponent<Toggle>() is Toggle toggle) shows += toggle.isOn ? " on" : " off";
            if (g.GetComponent<Dropdown>() is Dropdown dropdown) shows += " value " + dropdown.value;
            if (g.GetComponent<Renderer>() is Renderer renderer)
            {
                shows += " at " + t.position + " scale " + t.localScale + " z " + t.localEulerAngles.z + " texture " + renderer.material.mainTexture?.name + " offset " + renderer.material.mainTextureOffset;
            }
            Console.WriteLine(new string(' ', 2 * Engine.Depth(t)) + g.name + (shows == "" ? "" : ":" + shows));
        }
    }
}
