// Stand-in for the engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): a plain host that lets the game's scripts run, with only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object tests false, as the engine's do.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// The original must be a GameObject or the cast throws, unlike Unity, which also clones a
        /// component and returns the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object =>
            Instantiate(original, ((GameObject)(Object)original).transform.position, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Instantiate((GameObject)(Object)original, position);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Nothing runs on activation here and Awake waits for the next Frame, while Unity calls
        /// Awake and OnEnable at once.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        // The value is passed as it is; no receiver, or one whose parameter can't take it, is an error.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Engine.Method(b.GetType(), methodName);
                if (m == null) continue;
                var p = m.GetParameters();
                if (p.Length > 0 && !p[0].ParameterType.IsInstanceOfType(value))
                    throw new ArgumentException($"{name}: {methodName}({p[0].ParameterType.Name}) can't take {value ?? "nothing"} ({value?.GetType().Name})");
                received = true;
                Engine.Call(b, m, p.Length > 0 ? new[] { value } : null);
            }
            // Throws here; Unity only logs an error when a message has no receiver.
            if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver on {name}");
        }

        // A name, or a /path from the root; inactive objects are not found.
        public static GameObject Find(string name)
        {
            if (!name.StartsWith("/")) return Engine.Objects().FirstOrDefault(g => g.name == name);
            GameObject found = null;
            var level = Engine.roots.AsEnumerable();
            foreach (var part in name.Substring(1).Split('/'))
            {
                found = level.FirstOrDefault(g => g.name == part && g.activeSelf && !g.destroyed);
                if (found == null) return null;
                level = found.transform.children.Select(t => t.gameObject);
            }
            return found;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal Component CloneTo(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Transform : Component
    {
        Vector3 _position, _eulerAngles;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        // World position; children follow their parent's moves.
        public Vector3 position
        {
            get => _position;
            set
            {
                var delta = value - _position;
                _position = value;
                foreach (var child in children) child.position += delta;
            }
        }

        // Setting a parent keeps the world position.
        public Transform parent
        {
            get => _parent;
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                else Engine.roots.Remove(gameObject);
                _parent = value;
                if (value != null) value.children.Add(this);
                else Engine.roots.Add(gameObject);
            }
        }

        public Vector3 eulerAngles
        {
            get => _eulerAngles;
            set => _eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        // Rotation does not carry to directions or children here.
        public Vector3 right => new Vector3(1, 0, 0);
        public Vector3 up => new Vector3(0, 1, 0);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => eulerAngles = _eulerAngles + eulers;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
    }

    public enum Space { World, Self }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StartCoroutine(string methodName) => Engine.Call(this, Engine.Method(GetType(), methodName), null);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
