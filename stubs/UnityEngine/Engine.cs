// Stand-in for the engine's player loop, scene loader and physics step: the host's side of the
// engine, which the start (example/) and the tests drive. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Scene builders, registered by the start under the scene's name.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
        public static readonly List<string> Lines = new List<string>();
        public static string SceneName;

        // The player's input for the next frame.
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static bool MouseDown, MouseUp;
        public static Vector3 MousePosition;
        public static Touch[] Touches = new Touch[0];

        internal static List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }
        static readonly List<Routine> routines = new List<Routine>();
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        static int frame;

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        // A template the scene's fields point at: outside the scene, never found or updated.
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        // The loaded scene's objects, depth first.
        public static IEnumerable<GameObject> Objects(bool activeOnly = true) => Tree(roots, activeOnly);

        static IEnumerable<GameObject> Tree(IEnumerable<GameObject> tops, bool activeOnly = true)
        {
            var stack = new Stack<GameObject>(tops.Reverse().ToList());
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (activeOnly && !go.activeSelf) continue;
                yield return go;
                foreach (var child in Enumerable.Reverse(go.transform.children.ToList())) stack.Push(child.gameObject);
            }
        }

        public static string PathOf(GameObject go) =>
            (go.transform.parent == null ? "" : PathOf(go.transform.parent.gameObject)) + "/" + go.name;

        // Clears the scene, the saved prefs and the clock (for tests).
        public static void Reset()
        {
            Prefs.Clear();
            Lines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            LoadScene(null);
        }

        public static void LoadScene(string name)
        {
            foreach (var go in Objects(false).ToList()) MarkDestroyed(go);
            roots = new List<GameObject>();
            routines.Clear();
            touching.Clear();
            pendingScene = null;
            SceneName = name;
            if (name == null) return;
            Print("scene " + name + " loaded");
            if (Scenes.TryGetValue(name, out var build)) build();
            Awake(Objects());
        }

        // Start, Update, coroutines, LateUpdate, physics and triggers, destroys, then a pending scene load.
        public static void Frame(float deltaTime = 1f / 60)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Awake(Objects());
            var live = Behaviours(Objects());
            foreach (var b in live)
                if (!b.started && Runs(b)) { b.started = true; Call(b, Method(b.GetType(), "Start"), null); }
            foreach (var b in live)
                if (Runs(b)) Call(b, Method(b.GetType(), "Update"), null);
            foreach (var r in routines.ToList())
                if (r.frame < frame && Time.time >= r.until) Step(r);
            foreach (var b in live)
                if (Runs(b)) Call(b, Method(b.GetType(), "LateUpdate"), null);
            // Physics and trigger calls come after LateUpdate here; in Unity the physics step and
            // its OnTriggerEnter messages run earlier in the frame, before Update.
            Physics.Step();
            foreach (var obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
            Keys.Clear();
            MouseDown = MouseUp = false;
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) =>
            objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Awake(IEnumerable<GameObject> objects)
        {
            foreach (var b in Behaviours(objects))
                if (!b.awoken) { b.awoken = true; Call(b, Method(b.GetType(), "Awake"), null); }
            // An enabled source with a clip and play-on-awake starts playing.
            foreach (var a in objects.SelectMany(g => g.components.OfType<AudioSource>()).ToList())
                if (!a.awoken) { a.awoken = true; if (a.playOnAwake && a.clip) a.Play(); }
        }

        // Lifecycle methods and messages may be private.
        internal static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        // A method that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            if (m == null) return;
            // Any method found by name that returns IEnumerator, Update included, becomes a
            // coroutine here; Unity does so for Start and messages such as OnTriggerEnter, but not
            // for Update.
            if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator body) StartCoroutine(b, body);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        // Runs to the next yield; WaitForSeconds counts scaled game time, null waits a frame.
        static void Step(Routine r)
        {
            r.frame = frame;
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) { routines.Remove(r); return; }
            // Any other yielded object waits a single frame here, where Unity, for instance, waits
            // for a yielded Coroutine to finish.
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            var copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            Awake(Tree(new[] { copy }));
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            if (parent != null) copy.transform.parent = parent;
            foreach (var c in original.components.Where(c => !(c is Transform))) copy.components.Add(c.CloneTo(copy));
            foreach (var child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform);
            return copy;
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        // When two colliders start to overlap and one is a trigger, OnTriggerEnter goes to the scripts of both.
        internal static void Triggers(List<Collider> colliders)
        {
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Any overlapping pair with one trigger gets OnTriggerEnter here; Unity also
                    // needs a Rigidbody or CharacterController on one of the two.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                        foreach (var s in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                            Call(s, Method(s.GetType(), "OnTriggerEnter"), new object[] { other });
                }
            touching = now;
        }
    }
}
