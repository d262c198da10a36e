// Stand-in for the Unity engine's player loop, and the host's handle on it (not a Unity API): the
// scene builders the host registers, frames of 1/30 s, pointer input, contacts between colliders, and
// the messages, coroutines, invokes, destroys and scene loads that Unity runs for the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Scheduled
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static GameObject pointerOver;
        internal static string pendingScene;
        internal static event Action tweens;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Scheduled> invokes = new List<Scheduled>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        static int frame;

        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed);
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Keep(GameObject go)
        {
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            kept.Add(go);
        }

        // Runs a builder; the objects it makes wake (Awake, OnEnable) once all of it is built.
        public static void Build(Action builder)
        {
            int first = objects.Count;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awaken(b);
        }

        public static void Frame()
        {
            frame++;
            Time.time = (float)(frame / 30.0);
            // Bodies only move at their set velocity. There is no gravity, drag or collision
            // response, unlike Unity's Rigidbody, which applies gravity by default.
            foreach (Rigidbody body in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
                if (!body.isKinematic) body.transform.position += body.velocity * Time.deltaTime;
            // Only Start, Update, LateUpdate and OnGUI are sent, once each per frame. FixedUpdate
            // is never called, unlike in Unity, which calls it on its fixed time step.
            Pass("Start");
            Pass("Update");
            foreach (Scheduled s in invokes.ToList().Where(s => Time.time >= s.at - 1e-4f))
            {
                if (s.repeat >= 0) s.at += s.repeat;
                else invokes.Remove(s);
                Call(s.owner, s.method);
            }
            tweens?.Invoke();
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && Ready(c)) Step(c);
            Pass("LateUpdate");
            Pass("OnGUI");
            foreach ((Object target, float at) in doomed.ToList().Where(d => Time.time >= d.at - 1e-4f))
            {
                doomed.Remove((target, at));
                DestroyNow(target);
            }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null) LoadScene();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++) Frame();
        }

        public static void Press(Vector3 at, GameObject over)
        {
            Input.mousePosition = at;
            pointerOver = over;
            Input.held = Input.pressed = true;
            Frame();
            Input.pressed = false;
        }

        public static void Release(Vector3 at)
        {
            Input.mousePosition = at;
            Input.held = false;
            Input.released = true;
            Frame();
            Input.released = false;
        }

        // A button press: the message to the object, then a frame. As with contacts, the objects that
        // have yet to start start first, as they would before Unity handles any input.
        public static void Send(GameObject target, string message, object arg)
        {
            Pass("Start");
            target.SendMessage(message, arg);
            Frame();
        }

        // A contact: OnCollisionEnter2D on each side with the other, unless the pair can't touch.
        public static void Hit(GameObject a, GameObject b)
        {
            Pass("Start");
            if (CanTouch(a, b))
            {
                Collision2D toA = new Collision2D(b), toB = new Collision2D(a);
                foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnCollisionEnter2D", toA);
                foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnCollisionEnter2D", toB);
            }
            Frame();
        }

        public static void Trigger(GameObject a, GameObject b)
        {
            Pass("Start");
            if (CanTouch(a, b))
                foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", b.collider);
            Frame();
        }

        static bool CanTouch(GameObject a, GameObject b)
        {
            bool touches(GameObject g) => g.activeInHierarchy && g.collider && g.collider.enabled;
            if (touches(a) && touches(b) && !Physics.ignored.Contains((a.collider, b.collider))) return true;
            Debug.Log($"No contact between {a.name} and {b.name}");
            return false;
        }

        static void Pass(string message)
        {
            foreach (GameObject go in objects.ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed || !b.enabled || !go.activeInHierarchy || b.started != (message != "Start")) continue;
                    b.started = true;
                    Call(b, message);
                }
        }

        // Calls a message by name, private too; an exception is logged and the frame goes on.
        internal static bool Call(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo method = Method(target.GetType(), name, args.Length) ?? (args.Length == 1 ? Method(target.GetType(), name, 0) : null);
            if (method == null) return false;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (Exception e) { LogException(e is TargetInvocationException t ? t.InnerException : e); }
            return true;
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        static void LogException(Exception e)
        {
            Console.WriteLine("Exception: " + e);
        }

        internal static void ActivationChanged(GameObject go, bool on)
        {
            if (building) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Awaken(b);
                else
                {
                    if (b.enabled) Call(b, "OnDisable");
                    StopCoroutines(b);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, on);
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (building) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c) => c.waitingFor switch
        {
            float at => Time.time >= at - 1e-4f,
            Coroutine other => other.done,
            int stepped => stepped != frame,
            _ => true
        };

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            object yielded = c.routine.Current;
            c.waitingFor = yielded is WaitForSeconds w ? Time.time + w.seconds
                : yielded is Coroutine ? yielded
                : (object)frame;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Scheduled { owner = owner, method = method, at = Time.time + delay, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(s => s.owner == (object)owner && s.method == method);

        internal static void DestroyLater(Object target, float seconds) => doomed.Add((target, Time.time + seconds));

        /// <summary>
        /// Destroying here sends OnDisable but never OnDestroy. Unity calls OnDestroy on the
        /// scripts of destroyed objects that had been active.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (target is Component c)
            {
                if (c is MonoBehaviour b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Forget(c);
                c.gameObject.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) Forget(c);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                StopCoroutines(b);
                invokes.RemoveAll(s => s.owner == (object)b);
            }
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action builder))
            {
                Debug.LogError($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
            Physics.ignored.RemoveWhere(p => !p.Item1 || !p.Item2);
            Debug.Log($"== scene {name} ==");
            Build(builder);
        }

        // Instantiate: copies the object with its children and components; fields that point inside
        // the copied tree point at the copies.
        internal static GameObject Clone(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original, null, map);
            building = wasBuilding;
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().ToList()) Retarget(c, map);
            if (!building && copy.activeInHierarchy) ActivationChanged(copy, true);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParentKeepingLocal(parent);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                copy.OnCloned();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void Retarget(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (value is Object[] items && items.Any(i => !ReferenceEquals(i, null) && map.ContainsKey(i)))
                    {
                        Object[] copies = (Object[])items.Clone();
                        for (int i = 0; i < copies.Length; i++)
                            if (!ReferenceEquals(copies[i], null) && map.TryGetValue(copies[i], out Object m)) copies[i] = m;
                        f.SetValue(c, copies);
                    }
                }
        }
    }
}
