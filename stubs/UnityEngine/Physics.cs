// Stand-in for the engine's physics and camera (colliders, CharacterController, Rigidbody,
// Physics.Raycast, Camera): axis-aligned boxes and an orthographic camera, no more.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal Vector3 Min => transform.position - Half;
        internal Vector3 Max => transform.position + Half;
        Vector3 Half => new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) * 0.5f;

        internal bool Overlaps(Collider o) =>
            Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;
    }

    public class BoxCollider : Collider { }

    // There is no ground: isGrounded is always false.
    public class CharacterController : Collider
    {
        public bool isGrounded => false;
        /// <summary>
        /// Moves by the full motion and passes through colliders; Unity's CharacterController stops
        /// at them.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A force of one physics step (0.02 s) on a mass of 1.
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest collider along the ray.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Engine.Objects().SelectMany(g => g.components.OfType<Collider>()))
            {
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = ray.origin[axis], d = ray.direction[axis], min = c.Min[axis], max = c.Max[axis];
                    if (d == 0) { if (o < min || o > max) far = -1; continue; }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it here at distance 0; Unity's Raycast does
                // not detect colliders that contain its origin.
                if (near <= far && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near };
                }
            }
            return hitInfo.collider != null;
        }

        // Velocities move their bodies, then overlaps are checked for triggers.
        internal static void Step()
        {
            foreach (var body in Engine.Objects().SelectMany(g => g.components.OfType<Rigidbody>()))
                body.transform.position += body.velocity * Time.deltaTime;
            Engine.Triggers(Engine.Objects().SelectMany(g => g.components.OfType<Collider>()).ToList());
        }
    }

    public enum CameraClearFlags { Skybox, SolidColor }

    // An orthographic camera looking along +z.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public CameraClearFlags clearFlags;
        public Color backgroundColor;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        float UnitsPerPixel => orthographicSize * 2 / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(
            new Vector3(transform.position.x + (pos.x - Screen.width / 2f) * UnitsPerPixel,
                        transform.position.y + (pos.y - Screen.height / 2f) * UnitsPerPixel, transform.position.z),
            new Vector3(0, 0, 1));

        public Vector3 WorldToScreenPoint(Vector3 pos) => new Vector3(
            (pos.x - transform.position.x) / UnitsPerPixel + Screen.width / 2f,
            (pos.y - transform.position.y) / UnitsPerPixel + Screen.height / 2f, pos.z - transform.position.z);
    }
}
