// The host: starts the game's scenes and plays the engine's and the device's part, one command a
// line from standard input (see README). Debug.Log lines are printed as they come.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Runs one command line; what goes wrong prints one error line.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "scene": // the scene is up once its first frame has run its Start messages
                    Scenes.Load(w[1]);
                    PlayerLoop.Frame();
                    break;
                case "wait": for (int i = (int)Math.Round(Number(w[1]) / Time.deltaTime); i > 0; i--) PlayerLoop.Frame(); break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
                case "axis": Input.axes[w[1]] = Number(w[2]); break;
                case "touch":
                    var touch = new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Moved };
                    Input.touches.Clear();
                    Input.touches.Add(touch);
                    break;
                case "untouch": Input.touches.Clear(); break;
                case "press": Press(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
                case "set":
                    object target = Part(Find(w[1]), w[2], out MemberInfo member);
                    SetMember(target, member, Convert(w[3], Type(member)));
                    break;
                case "show": Show(Find(w[1]), w.Length > 2 ? w[2] : null); break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
                    break;
                default: throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e)
        {
            if (e is TargetInvocationException) e = e.InnerException;
            Console.WriteLine("error: " + (e is ArgumentException || e is IndexOutOfRangeException ? e.Message : e.GetType().Name + ": " + e.Message));
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>An object of the scene by name, an active one first as GameObject.Find, then any;
    /// or by path from such an object, as Parent/Child.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject go = GameObject.Find(names[0]) ?? PlayerLoop.objects.FirstOrDefault(o => o.name == names[0]);
        foreach (string name in names.Skip(1))
            go = go == null ? null : Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild).FirstOrDefault(c => c.name == name)?.gameObject;
        return go ?? throw new ArgumentException("no object named " + path);
    }

    /// <summary>Calls the method on the object's scripts, each word turned into its parameter's type.</summary>
    static void Press(GameObject go, string method, string[] args)
    {
        bool found = false;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            found = true;
            object result = m.Invoke(mb, m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }
        if (!found) throw new ArgumentException(go.name + " has no " + method + " taking " + args.Length);
    }

    /// <summary>The component (or the object itself, "GameObject") and member named as Component.Member.</summary>
    static object Part(GameObject go, string path, out MemberInfo member)
    {
        string[] p = path.Split('.');
        object part = p[0] == "GameObject" ? go : go.GetComponents<Component>().FirstOrDefault(c => Is(c.GetType(), p[0]))
            ?? throw new ArgumentException(go.name + " has no " + p[0]);
        member = Member(part.GetType(), p[1]) ?? throw new ArgumentException(p[0] + " has no " + p[1]);
        return part;
    }

    static bool Is(System.Type t, string name) => t != null && (t.Name == name || Is(t.BaseType, name));

    static MemberInfo Member(System.Type t, string name) =>
        t == null ? null : (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly) ?? Member(t.BaseType, name);

    static System.Type Type(MemberInfo m) => m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;

    /// <summary>Sets a field or property as the inspector would, private ones included.</summary>
    public static void Set(object target, string name, object value) => SetMember(target, Member(target.GetType(), name), value);

    static void SetMember(object target, MemberInfo m, object value)
    {
        if (m is FieldInfo f) f.SetValue(target, value);
        else if (m is PropertyInfo prop && prop.CanWrite) prop.SetValue(target, value);
        else throw new ArgumentException(m.Name + " can't be set");
    }

    static object Get(object target, MemberInfo m) => m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);

    /// <summary>A word as a number, true/false, x,y or x,y,z, text, null, or a named object or its part.</summary>
    static object Convert(string text, System.Type type)
    {
        if (type == typeof(string)) return text;
        if (text == "null" && !type.IsValueType) return null;
        if (type == typeof(bool)) return bool.Parse(text);
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(Vector2) || type == typeof(Vector3))
        {
            float[] v = text.Split(',').Select(Number).ToArray();
            return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type) ?? throw new ArgumentException(text + " has no " + type.Name);
        return System.Convert.ChangeType(Number(text), type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints the object's state and the labels and widget colours on it and under it, or
    /// one member's value (Component.Member, or further as Component.Member.Member).</summary>
    static void Show(GameObject go, string path)
    {
        if (path != null)
        {
            object value = Get(Part(go, path, out MemberInfo member), member);
            foreach (string name in path.Split('.').Skip(2)) value = Get(value, Member(value.GetType(), name));
            Console.WriteLine(go.name + " " + path + " = " + value);
            return;
        }
        Rigidbody rb = go.GetComponent<Rigidbody>();
        Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + (rb != null ? ", velocity " + rb.velocity : ""));
        Widgets(go.transform);
    }

    static void Widgets(Transform t)
    {
        foreach (UIWidget widget in t.gameObject.GetComponents<UIWidget>())
            Console.WriteLine("  " + t.name + " " + widget.GetType().Name + (widget is UILabel label ? " text \"" + label.text + "\"" : "")
                + (widget.enabled ? "" : " (off)") + (t.gameObject.activeInHierarchy ? "" : " (inactive)") + ", colour " + widget.color);
        for (int i = 0; i < t.childCount; i++) Widgets(t.GetChild(i));
    }
}
