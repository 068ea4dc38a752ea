// The host's part: starts the game in a scene and carries out the host's commands, one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Set by Program's Application.quitting handler; the command loop checks it before reading
    /// each line and stops once it is true.
    /// </summary>
    public static bool quit;

    public static void Start(string scene)
    {
        // LoadScene accepts only names already in SceneManager.sceneBuilders and merely logs any
        // other, so the builders are registered first.
        Scenes.Register();
        foreach (var g in Resources.FindObjectsOfTypeAll<GameObject>()) Object.Destroy(g);
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame(); // the scene's first frame runs before any input, as in Unity
    }

    /// <summary>
    /// Active objects sort first because false orders before true, so if an active and an inactive
    /// object are both named Gun, the active one is returned; no match throws, and Program prints
    /// "? no object Gun".
    /// </summary>
    public static GameObject Find(string name) =>
        Resources.FindObjectsOfTypeAll<GameObject>().OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name)
        ?? throw new ArgumentException("no object " + name);

    public static void Execute(string line)
    {
        // Words are split on runs of spaces; a blank line or one starting with # does nothing, and
        // a command short of words throws IndexOutOfRangeException, which Program reports.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "input":
                // "input Movement 1 -1" sends OnMovement a Vector2(1, -1); any other action sends
                // a bool, so "input Jump" gives true and "input Jump release" gives false.
                object value = w[1] == "Movement" ? new Vector2(Number(w[2]), Number(w[3])) : w.ElementAtOrDefault(2) != "release";
                Object.FindObjectOfType<PlayerInput>().gameObject.SendMessage("On" + w[1], new InputValue(value));
                break;
            case "scheme":
                Object.FindObjectOfType<PlayerInput>().currentControlScheme = w[1];
                break;
            case "call":
                // The fourth word, if any, is the message argument; without it null is passed.
                Find(w[1]).SendMessage(w[2], w.ElementAtOrDefault(3));
                break;
            case "set":
                int dot = w[2].IndexOf('.');
                // For "set Player Movement.jumpHeight 7", the text before the first dot picks the
                // component by type name and the rest names the member; with no dot, dot is -1 and
                // the range throws.
                var target = Find(w[1]).GetComponents<Component>().First(c => c.GetType().Name == w[2][..dot]);
                var member = target.GetType().GetMember(w[2][(dot + 1)..], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)[0];
                if (member is FieldInfo f) f.SetValue(target, Parse(f.FieldType, w[3]));
                else ((PropertyInfo)member).SetValue(target, Parse(((PropertyInfo)member).PropertyType, w[3]));
                break;
            case "run":
                Engine.Run(Number(w[1]));
                var playing = AudioManager.Instance.sounds.Where(s => s.source != null && s.source.isPlaying).Select(s => s.name);
                Console.WriteLine($"[{SceneManager.GetActiveScene().name}] playing: {string.Join(", ", playing)}");
                break;
            case "show":
                Show(Find(w[1]));
                break;
            default:
                Console.WriteLine("commands: input, scheme, call, set, run, show");
                break;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static object Parse(Type type, string text)
    {
        // A Vector3 is written "x,y,z" without spaces, since spaces split the words; other types
        // go through Convert.ChangeType, so "7" becomes 7f for a float field.
        if (type == typeof(Vector3))
        {
            var v = text.Split(',').Select(Number).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// string is matched before IEnumerable, or it would print as a list of chars.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        string s => s,
        Object o => o.name,
        IDictionary d => string.Join(" ", d.Keys.Cast<object>().Select(k => $"{k}={d[k]}")),
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
        _ => value.ToString(),
    };

    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name} [{g.tag}] active {g.activeInHierarchy} position {g.transform.position} scale {g.transform.localScale} right {g.transform.right}");
        foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var members = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => (f.Name, f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))).Select(p => (p.Name, p.GetValue(c))));
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", members.Select(m => $"{m.Item1}={Text(m.Item2)}"))}");
        }
    }
}
