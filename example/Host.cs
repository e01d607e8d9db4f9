/*
 * Turns typed lines into engine input and frames. The static constructor maps scene indices to the
 * builders in Scenes. Start opens scene 0 and runs one frame. Run matches the first word and the
 * word count before acting, and echoes any line that fits no command as cannot read. Commands that
 * advance time go through SceneManager.Frame, either once or by way of Wait. Keys and touches are
 * released after their frames, while tilt and slider values stay set. The show commands print
 * objects, fields and properties read by reflection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// What Unity's player does for the game here: registers the scenes, loads scene 0 and turns typed
// commands into frames, taps, keys and tilt.
public static class Host
{
    /// <summary>
    /// Set by Application.quitting; once it is true, Program stops reading commands and Wait stops
    /// running frames.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// Runs before Host is first used, so the builders are registered before Start opens scene 0.
    /// </summary>
    static Host()
    {
        SceneManager.Register(0, Scenes.Menu);
        SceneManager.Register(1, Scenes.Slide);
        SceneManager.Register(2, Scenes.Loading);
        Application.quitting += () => quit = true;
    }

    public static void Start()
    {
        quit = false;
        Input.acceleration = new Vector3(0, 0, 0);
        SceneManager.Open(0);
        SceneManager.Frame();
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        // Parses with the invariant culture, so 1.5 reads the same on every machine, and leaves
        // the value in number for the branch that matched.
        bool HasNumber(int i) => words.Length > i && float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words.Length == 0) return;
        else if (words[0] == "wait" && words.Length == 2 && HasNumber(1)) Wait(number);
        else if (words[0] == "click" && words.Length == 2 && words[1].Contains('.')) Click(words[1]);
        else if (words[0] == "key" && words.Length <= 3 && words.Length > 1 && Enum.GetNames<KeyCode>().Contains(words[1]) && (words.Length == 2 || HasNumber(2)))
        {
            // The name was checked against KeyCode first, so an unknown key gives cannot read
            // instead of an exception. key A holds A for one frame; key A 0.5 holds it for 30
            // frames.
            var key = Enum.Parse<KeyCode>(words[1]);
            Input.SetKey(key, true);
            if (words.Length == 2) SceneManager.Frame(); else Wait(number);
            Input.SetKey(key, false);
        }
        else if (words[0] == "tilt" && words.Length == 2 && HasNumber(1)) Input.acceleration = new Vector3(number, 0, 0);
        else if (words[0] == "pinch" && words.Length == 2 && HasNumber(1))
        {
            // The second touch lies 2000 plus number away and has moved by number, so pinch 100
            // widens the gap from 2000 to 2100 within one frame.
            Input.touches = new[]
            {
                new Touch { position = new Vector2(0, 0) },
                new Touch { position = new Vector2(2000 + number, 0), deltaPosition = new Vector2(number, 0) },
            };
            SceneManager.Frame();
            Input.touches = new Touch[0];
        }
        else if (words[0] == "slide" && words.Length == 3 && Find(words[1])?.GetComponent<Slider>() is Slider slider && HasNumber(2)) slider.value = number;
        else if (words[0] == "show" && words.Length == 1) ShowScreen();
        else if (words[0] == "show" && words.Length == 2 && Find(words[1]) is GameObject go) Show(go);
        else Console.WriteLine("cannot read: " + line);
    }

    // Frames for the given seconds, 60 a second.
    static void Wait(float seconds)
    {
        // The frame count is rounded half to even: wait 0.5 runs 30 frames, and zero or a negative
        // time runs none.
        for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) SceneManager.Frame();
    }

    // A button press: the public method on the first active component of that type, then a frame.
    static void Click(string target)
    {
        // Run passes only targets that contain a dot, so parts[1] exists; text after a second dot
        // is ignored. The frame runs even when nothing matched.
        var parts = target.Split('.');
        var component = SceneManager.sceneObjects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
        var method = component?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
        if (method == null) Console.WriteLine("no active " + target);
        else method.Invoke(component, null);
        SceneManager.Frame();
    }

    /// <summary>
    /// Inactive objects match too; when names repeat, the first one in sceneObjects wins.
    /// </summary>
    public static GameObject Find(string name) => SceneManager.sceneObjects.FirstOrDefault(o => o.name == name);

    static void ShowScreen()
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}, volume {2}", SceneManager.loadedLevel, Time.timeScale, AudioListener.volume));
        var canvas = Find("Canvas");
        foreach (var o in SceneManager.sceneObjects.Where(o => o != canvas && o.activeInHierarchy && Under(o, canvas)))
        {
            var text = o.GetComponent<Text>();
            // A Text that is switched off hides the whole line. Otherwise Text, then Image, then
            // Slider decides the value shown.
            if (text != null && !text.enabled) continue;
            var image = o.GetComponent<Image>();
            var slider = o.GetComponent<Slider>();
            Console.WriteLine("  " + o.name + (text != null ? ": " + text.text
                : image != null ? ": fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture)
                : slider != null ? ": value " + slider.value.ToString(CultureInfo.InvariantCulture) : ""));
        }
    }

    static bool Under(GameObject o, GameObject root)
    {
        // The walk starts at o itself, so every object counts as under itself.
        for (var t = o.transform; t != null; t = t.parent)
            if (t.gameObject == root) return true;
        return false;
    }

    static void Show(GameObject go)
    {
        Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Fields include static ones and those of base types, except any declared on Component
            // or Object. Properties count only when declared on the exact type and only when that
            // type shares Component's assembly.
            var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => f.Name + " = " + Describe(f.GetValue(f.IsStatic ? null : c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Where(p => p.DeclaringType.Assembly == typeof(Component).Assembly)
                    .Select(p => p.Name + " = " + Describe(p.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    /// <summary>
    /// Material is tested before UnityEngine.Object, its base type, so a material prints its colour
    /// and offset; an object that tests false prints as null.
    /// </summary>
    static string Describe(object value) => value is Component c ? (c ? c.gameObject.name : "null")
        : value is Material m ? "colour " + m.color + " offset " + m.mainTextureOffset
        : value is UnityEngine.Object o ? (o ? o.name ?? o.GetType().Name : "null")
        : value is float f ? f.ToString(CultureInfo.InvariantCulture) : value is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Describe)) + "]" : value?.ToString() ?? "null";
}
