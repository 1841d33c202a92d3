// The start: stands in for the Unity player, which the project can't have. It makes the boot object
// (AppController), runs frames, and reads commands one a line from standard input, each standing for
// a touch of the player or for what a missing scene would do:
//   packet <Method> [args]   calls Zenderex.Network.Packet.<Method> with UIdx/AdmitCode from
//                            AppController and the other arguments from the line; prints the reply
//   open <panel> [k=v ...]   opens a popup through ViewControllerManager with that intent
//                            (values: 3 int, 3L long, true, "text"/text string, Type{json} object,
//                            {json} a reply-shaped dictionary as GameServer parses replies)
//   click <method> [args]    calls the method on the top popup (what its button would call)
//   add <Component> [k=v ...] puts a component (a lobby widget) on a new object, as a scene would
//                            (k=N for a list of widgets or objects: N children, 100 apart)
//   click <object>/<method>  calls the method (what its button would call) on the named object, an
//                            active one first, else an inactive one; a method of none of its
//                            components is the object's own (SetActive false hides it)
//   type <object> <text>     types the text into the named input field
//   show                     the active objects with their texts, sprite names, button states and
//                            local positions (where not zero)
//   pause / resume           the app goes to the background / comes back (OnApplicationPause)
//   wait <seconds>           runs frames for that long, in real time
//   quit
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Zenderex.Network;

public static class Program
{
    public static void Main()
    {
        new GameObject("AppController").AddComponent<AppController>();
        // The scene's NGUI root, which the game finds by its tag.
        var uiRoot = new GameObject("UI Root") { tag = "Uiroot" };
        new GameObject("Camera").AddComponent<UICamera>().transform.SetParent(uiRoot.transform, false);
        PlayerLoop.Frame();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = Regex.Matches(line, "(?:\"[^\"]*\"|\\{[^}]*\\}|\\S)+").Select(m => m.Value).ToArray();
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "packet":
                        SendPacket(words[1], words.Skip(2).ToArray());
                        break;
                    case "open":
                        ViewControllerManager.Instance.CreateViewController(words[1], Intent(words.Skip(2)));
                        break;
                    case "add":
                        Add(words[1], words.Skip(2).ToArray());
                        break;
                    case "click":
                        Click(words[1], words.Skip(2).ToArray());
                        break;
                    case "type":
                        GameObject.Find(words[1]).GetComponent<UnityEngine.UI.InputField>().text = words[2].Trim('"');
                        break;
                    case "show":
                        Show();
                        break;
                    case "wait":
                        // Frames in real time, so network replies and other threads have it too.
                        for (float end = Time.time + float.Parse(words[1]); Time.time < end - 0.0001f;)
                        {
                            PlayerLoop.Frame();
                            System.Threading.Thread.Sleep((int)(Time.deltaTime * 1000));
                        }
                        break;
                    case "pause":
                    case "resume":
                        PlayerLoop.Broadcast("OnApplicationPause", words[0] == "pause");
                        break;
                    case "quit":
                        PlayerLoop.Broadcast("OnApplicationQuit");
                        return;
                    default:
                        Console.WriteLine("unknown command " + words[0]);
                        break;
                }
                PlayerLoop.Frame();
            }
            catch (Exception e)
            {
                Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }
        PlayerLoop.Broadcast("OnApplicationQuit");
    }

    static void SendPacket(string name, string[] args)
    {
        MethodInfo method = typeof(Packet).GetMethod(name, BindingFlags.Public | BindingFlags.Static)
            ?? throw new ArgumentException("no Packet." + name);
        AppController app = AppController.Instance;
        var values = new List<object>();
        int next = 0;
        foreach (ParameterInfo p in method.GetParameters())
        {
            if (p.Name == "uidx")
                values.Add(app.UIdx);
            else if (p.Name == "admitCode")
                values.Add(app.AdmitCode);
            else if (p.ParameterType == typeof(GameObject))
                values.Add(app.gameObject);
            else if (p.ParameterType == typeof(GameServer.OnRecvCallBack))
                values.Add(new GameServer.OnRecvCallBack(json => Console.WriteLine(JsonConvert.SerializeObject(json, Formatting.Indented))));
            else if (next < args.Length)
                values.Add(Parse(args[next++], p.ParameterType));
            else
                throw new ArgumentException("Packet." + name + " needs " + p.Name);
        }
        method.Invoke(null, values.ToArray());
    }

    static void Add(string typeName, string[] settings)
    {
        var go = new GameObject(typeName);
        go.SetActive(false);
        Component component = go.AddComponent(Resources.FindType(typeName));
        Resources.FillBlanks(component);
        foreach (string setting in settings)
        {
            string[] pair = setting.Split('=', 2);
            FieldInfo field = component.GetType().GetField(pair[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Type element = field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments()[0] : null;
            if (element != null && (typeof(Component).IsAssignableFrom(element) || element == typeof(GameObject)) && int.TryParse(pair[1], out int count))
            {
                // N entries of a list of widgets or objects, each a child as the scene would hold it.
                var list = (System.Collections.IList)Activator.CreateInstance(field.FieldType);
                for (int i = 0; i < count; i++)
                {
                    var child = new GameObject((element == typeof(GameObject) ? pair[0] : element.Name) + i);
                    child.transform.SetParent(go.transform, false);
                    child.transform.localPosition = new Vector3(0f, -100f * i, 0f);
                    if (element == typeof(GameObject))
                    {
                        list.Add(child);
                        continue;
                    }
                    Component entry = child.AddComponent(element);
                    Resources.FillBlanks(entry);
                    list.Add(entry);
                }
                field.SetValue(component, list);
                continue;
            }
            field.SetValue(component, Parse(pair[1], field.FieldType));
        }
        go.SetActive(true);
    }

    static Dictionary<string, object> Intent(IEnumerable<string> settings)
    {
        var intent = new Dictionary<string, object>();
        foreach (string setting in settings)
        {
            string[] pair = setting.Split('=', 2);
            string v = pair[1];
            int brace = v.IndexOf('{');
            intent[pair[0]] = brace > 0 ? JsonConvert.DeserializeObject(v.Substring(brace), Resources.FindType(v.Substring(0, brace)))
                : brace == 0 ? typeof(GameServer).GetMethod("toObject", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { JToken.Parse(v) })
                : v.EndsWith("L") && long.TryParse(v.TrimEnd('L'), out long l) ? l
                : int.TryParse(v, out int i) ? i
                : bool.TryParse(v, out bool b) ? b
                : (object)v.Replace("\"", "");
        }
        return intent;
    }

    static void Click(string target, string[] args)
    {
        string[] parts = target.Contains('/') ? target.Split('/') : new[] { null, target };
        GameObject go = parts[0] == null
            ? UnityEngine.Object.FindObjectsOfType<ViewController>().LastOrDefault()?.gameObject ?? throw new ArgumentException("no popup open")
            : GameObject.Find(parts[0]) ?? UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == parts[0])
                ?? throw new ArgumentException("no object " + parts[0]);
        foreach (object owner in go.GetComponents<Component>().Append<object>(go))
        {
            MethodInfo method = owner.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                ParameterInfo[] ps = method.GetParameters();
                method.Invoke(owner, ps.Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
                return;
            }
        }
        throw new ArgumentException("no method " + parts[1] + " on " + go.name);
    }

    static object Parse(string text, Type type)
    {
        if (type == typeof(string))
            return text == "null" ? null : text.Trim('"');
        if (type.IsEnum)
            return Enum.Parse(type, text);
        if (type.IsPrimitive)
            return Convert.ChangeType(text, type);
        return JsonConvert.DeserializeObject(text, type);
    }

    static void Show()
    {
        foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
            Show(root.transform, "");
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf)
            return;
        var parts = new List<string>();
        foreach (Component c in t.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            string part = c.GetType().Name;
            foreach (string member in new[] { "text", "spriteName", "isEnabled" })
            {
                object value = c.GetType().GetProperty(member)?.GetValue(c) ?? c.GetType().GetField(member)?.GetValue(c);
                if (value != null)
                    part += " " + member + "=" + JsonConvert.SerializeObject(value);
            }
            parts.Add(part);
        }
        if (t.localPosition != Vector3.zero)
            parts.Add("position=" + t.localPosition);
        Console.WriteLine(indent + t.gameObject.name + (parts.Count > 0 ? " [" + string.Join(", ", parts) + "]" : ""));
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }
}
