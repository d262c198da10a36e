using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the engine: starts the game and plays a player's typed commands.
/// </summary>
public static class Host
{
    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Build(Scenes.Persistent);
        Application.LoadLevel("MainMenu");
        Engine.Run(2 * Time.frame);
    }

    // Runs one command; false once it is quit.
    public static bool Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("> " + line);
        switch (words[0])
        {
            case "quit": return false;
            case "wait": Engine.Run(Number(words[1])); break;
            case "send":
                if (Find(words[1]) is GameObject target) Engine.Send(target, words[2], words.Length > 3 ? words[3] : null);
                break;
            case "press": Engine.Press(new Vector3(Number(words[1]), Number(words[2])), words.Length > 3 ? Find(words[3]) : null); break;
            case "release": Engine.Release(words.Length > 2 ? new Vector3(Number(words[1]), Number(words[2])) : Input.mousePosition); break;
            case "hit":
            case "trigger":
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a == null || b == null) break;
                if (words[0] == "hit") Engine.Hit(a, b);
                else Engine.Trigger(a, b);
                break;
            case "load":
                Application.LoadLevel(words[1]);
                Engine.Run(2 * Time.frame);
                break;
            case "show":
                if (words.Length == 1)
                    foreach (GameObject root in Engine.Live().Where(g => g.activeInHierarchy && g.transform.parent == null).ToList()) Show(root.transform);
                else if (Find(words[1]) is GameObject shown) Show(shown.transform);
                break;
            case "prefs":
                foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                break;
            default: Console.WriteLine("Commands: wait S, send NAME MESSAGE [ARG], press X Y [NAME], release [X Y], hit NAME NAME, trigger NAME NAME, load SCENE, show [NAME], prefs, quit"); break;
        }
        return true;
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("No active object " + name);
        return go;
    }

    // The object and its active children, depth first.
    static void Show(Transform t)
    {
        Console.WriteLine(Describe(t.gameObject));
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i));
    }

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    static string Describe(GameObject go)
    {
        Transform t = go.transform;
        string line = Path(t) + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + " pos=" + t.position;
        float turn = t.eulerAngles.z;
        if (Math.Abs(Mathf.DeltaAngle(0, turn)) > 0.01f) line += " rot=" + turn.ToString("0.#", CultureInfo.InvariantCulture);
        if (t.localScale != Vector3.one) line += " scale=" + t.localScale;
        if (go.GetComponent<TextMesh>() is TextMesh text) line += " text=\"" + text.text + "\"";
        if (go.GetComponent<tk2dTextMesh>() is tk2dTextMesh label) line += " text=\"" + label.text + "\"";
        if (go.GetComponent<tk2dSprite>() is tk2dSprite sprite) line += " sprite=" + sprite.spriteId;
        return line;
    }
}
