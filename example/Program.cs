// The start: does the engine's part for the scripts in src/. It builds the scenes (Scenes.cs),
// runs the frames and turns the player's typed commands into clicks, keys and mouse moves.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Length of one frame in real seconds; wait turns seconds into frames with it, so "wait 1"
    /// runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    const float FrameSeconds = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        // Reads commands until input ends, and a reply that is empty prints nothing.
        while ((line = Console.ReadLine()) != null)
        {
            string said = Do(line);
            if (said.Length > 0) Console.WriteLine(said);
        }
    }

    /// <summary>Empties the engine, registers the scenes and runs the first frame of "normal".</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        // LoadScene only records the name, and the scene is built inside the next Frame, so one
        // frame must run before any command can find objects.
        SceneManager.LoadScene("normal");
        Engine.Frame(FrameSeconds);
    }

    /// <summary>Carries out one command, runs the frames it takes, and returns what it has to say.</summary>
    public static string Do(string line)
    {
        // Splits into at most two parts, the command word and the rest: "mouse 10 20 0" gives
        // "mouse" and "10 20 0". A blank line does nothing and runs no frame.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string arg = words.Length > 1 ? words[1].Trim() : "";
        string said = "";
        switch (words[0])
        {
            case "click": said = Click(arg); break;
            case "key":
                // Key names match KeyCode members with case ignored, and the key counts as down
                // only for the one frame run at the end of Do.
                if (Enum.TryParse(arg, true, out KeyCode key)) Input.PressKey(key);
                else said = "no key " + arg;
                break;
            case "mouse":
                float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                Input.mousePosition = new Vector3(n[0], n[1]);
                // The optional third number picks the held button: "mouse 5 5 0" holds button 0
                // and releases 1 and 2, while "mouse 5 5" releases all three.
                for (int b = 0; b < 3; b++) Input.SetMouseButton(b, n.Length > 2 && n[2] == b);
                break;
            case "hover":
                // Takes the first object, in FindObjectsOfType order, whose name or text matches;
                // the engine sends OnMouseEnter to it on the next frame.
                Engine.hover = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => Shows(g, arg));
                if (Engine.hover == null) said = "nothing shows " + arg;
                break;
            case "leave":
                // Only the label of the object now hovered ends the hover, so any other label is
                // ignored without a message.
                if (Engine.hover != null && Shows(Engine.hover, arg)) Engine.hover = null;
                break;
            case "wait":
                // Returns early, so wait runs only its own frames: "wait 0.5" is 25 frames and
                // "wait 0" is none.
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameSeconds);
                for (int i = 0; i < frames; i++) Engine.Frame(FrameSeconds);
                return "";
            case "show": return Show();
            default: return "commands: click LABEL, key NAME, mouse X Y [BUTTON], hover LABEL, leave LABEL, wait SECONDS, show";
        }
        // Each acting command runs one frame here so scripts react before the reply; show and
        // unknown commands return above without a frame.
        Engine.Frame(FrameSeconds);
        return said;
    }

    static string Click(string label)
    {
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => Shows(b.gameObject, label));
        if (button == null) return "no button shows " + label;
        if (!button.enabled || !button.interactable) return label + " can't be clicked now";
        // A failing listener is logged instead of ending the command loop.
        try { button.onClick.Invoke(); }
        catch (Exception e) { Debug.LogException(e); }
        return "";
    }

    /// <summary>An object shows a label by its name or by the text on it or on a child of it.</summary>
    static bool Shows(GameObject g, string label)
    {
        if (g.name == label || g.GetComponent<Text>()?.text == label) return true;
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GameObject child = g.transform.GetChild(i).gameObject;
            // Children count only when active themselves, while the object's own name or Text
            // counts in any case.
            if (child.activeSelf && child.GetComponent<Text>()?.text == label) return true;
        }
        return false;
    }

    static string Show()
    {
        var s = new StringBuilder();
        foreach (Text t in Object.FindObjectsOfType<Text>())
            if (t.text.Length > 0 && !(t.name == "Text" && t.transform.parent?.GetComponent<Button>() != null))
                s.AppendLine(Path(t.transform) + ": " + t.text.Replace(Environment.NewLine, " / "));
        foreach (Button b in Object.FindObjectsOfType<Button>())
        {
            Text label = b.transform.Find("Text")?.GetComponent<Text>();
            // Buttons without a "Text" child are not listed; an empty label falls back to the
            // object name, and "(off)" marks buttons that Click would refuse.
            if (label != null) s.AppendLine("[" + (label.text.Length > 0 ? label.text : b.name) + "]" + (b.enabled && b.interactable ? "" : " (off)"));
        }
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
            s.AppendLine(Path(slider.transform) + ": " + slider.value);
        foreach (Image image in Object.FindObjectsOfType<Image>())
            if (image.type == Image.Type.Filled) s.AppendLine(Path(image.transform) + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        return s.ToString().TrimEnd();
    }

    /// <summary>The object's names from below its root down to it.</summary>
    static string Path(Transform t)
    {
        string path = t.name;
        // Stops below the root, so Canvas/学分/已修必修课 gives "学分/已修必修课", and a root on its own gives
        // just its name.
        for (Transform p = t.parent; p != null && p.parent != null; p = p.parent) path = p.name + "/" + path;
        return path;
    }
}
