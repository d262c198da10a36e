// Stand-in for the iTween plug-in: a working replacement for the tweens the scripts start. A tween
// moves, scales or turns its object over its time on the frames its object is active (easing is
// linear), then sends "oncomplete" to its target with "oncompleteparams".
// A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutBounce }

    sealed class Tween
    {
        public string kind;
        public GameObject target;
        public float elapsed, time;
        public Action<float> apply;
        public Hashtable args;
    }

    static readonly List<Tween> running = new List<Tween>();
    static readonly System.Random shake = new System.Random();

    static iTween() => Engine.tweens += Tick;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = args["islocal"] is bool b && b;
        Vector3 from = local ? t.localPosition : t.position, to = (Vector3)args["position"];
        Start("move", target, args, f =>
        {
            if (local) t.localPosition = Vector3.Lerp(from, to, f);
            else t.position = Vector3.Lerp(from, to, f);
        });
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Vector3 from = target.transform.localScale;
        Start("scale", target, Hash("time", time), f => target.transform.localScale = Vector3.Lerp(from, scale, f));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = t.eulerAngles, to = (Vector3)args["rotation"];
        Vector3 turn = new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
        Start("rotate", target, args, f => t.eulerAngles = from + turn * f);
    }

    // Shakes around the starting rotation, less and less, and ends back on it.
    public static void ShakeRotation(GameObject target, Vector3 amount, float time)
    {
        Quaternion from = target.transform.localRotation;
        Start("shake", target, Hash("time", time), f =>
            target.transform.localRotation = from * Quaternion.Euler(amount * (1 - f) * (float)(shake.NextDouble() * 2 - 1)));
    }

    // Swings out by the amount and back, and ends on the starting rotation.
    public static void PunchRotation(GameObject target, Hashtable args)
    {
        Quaternion from = target.transform.localRotation;
        Vector3 amount = (Vector3)args["amount"];
        Start("punch", target, args, f =>
            target.transform.localRotation = from * Quaternion.Euler(amount * ((float)Math.Sin(f * Math.PI * 2) * (1 - f))));
    }

    static void Start(string kind, GameObject target, Hashtable args, Action<float> apply)
    {
        running.RemoveAll(t => t.kind == kind && t.target == target);
        running.Add(new Tween { kind = kind, target = target, time = Convert.ToSingle(args["time"] ?? 1f), apply = apply, args = args });
    }

    static void Tick()
    {
        foreach (Tween t in running.ToArray())
        {
            if (!t.target)
            {
                running.Remove(t);
                continue;
            }
            if (!t.target.activeInHierarchy) continue;
            float f = t.time <= 0 ? 1 : Math.Min(1, (t.elapsed + 1e-4f) / t.time);
            t.elapsed += Time.deltaTime;
            t.apply(f);
            if (f < 1) continue;
            running.Remove(t);
            if (t.args["oncomplete"] is string message)
                ((GameObject)t.args["oncompletetarget"] ?? t.target).SendMessage(message, t.args["oncompleteparams"]);
        }
    }
}
