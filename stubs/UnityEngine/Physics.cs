// Stand-in for the Unity engine (UnityEngine), part 3: rigidbodies, box colliders, raycasts,
// overlap queries and the contact and trigger messages found after each physics step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;

        Vector3 Change(Vector3 f, ForceMode mode) =>
            mode == ForceMode.Force ? f * Time.fixedDeltaTime / mass :
            mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime :
            mode == ForceMode.Impulse ? f / mass : f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddRelativeForce(new Vector3(x, y, z), mode);
        public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddRelativeTorque(new Vector3(x, y, z), mode);

        /// <summary>Torque about the body's own axes. Force and Impulse turn against the inertia of
        /// its box, or of a unit cube without one.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse)
            {
                BoxCollider box = GetComponent<BoxCollider>();
                Vector3 size = box != null ? box.size : Vector3.one, s = Vector3.Scale(size, size) / 12;
                torque = new Vector3(torque.x / (s.y + s.z), torque.y / (s.x + s.z), torque.z / (s.x + s.y));
            }
            angularVelocity += transform.rotation * Change(torque, mode);
        }

        internal void Integrate(float dt)
        {
            if (useGravity) velocity += Physics.gravity * dt;
            velocity *= Mathf.Clamp(1 - drag * dt, 0, 1);
            angularVelocity *= Mathf.Clamp(1 - angularDrag * dt, 0, 1);
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    /// <summary>A box, kept as the world-axis box around its turned corners.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.rotation;
            // Half extents come from size alone and are not multiplied by the transform's scale,
            // unlike Unity, which scales a box collider by its lossy scale; queries and contacts
            // here also test this world-axis box, not the turned box Unity tests.
            Vector3 ex = r * new Vector3(size.x / 2, 0, 0), ey = r * new Vector3(0, size.y / 2, 0), ez = r * new Vector3(0, 0, size.z / 2);
            var e = new Vector3(Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x), Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
                Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
            Vector3 c = transform.TransformPoint(center);
            min = c - e;
            max = c + e;
        }
    }

    public class Collision
    {
        public Collider other;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        /// <summary>
        /// Only these three names give a layer in this stub, and every other name gives -1 and adds
        /// nothing to GetMask; Unity takes its layer names from the project's settings.
        /// </summary>
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "terrain", 14 }, { "AirCraft", 17 } };

        public static int NameToLayer(string name) => layers.TryGetValue(name, out int layer) ? layer : -1;

        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string name in names)
                if (NameToLayer(name) >= 0) mask |= 1 << NameToLayer(name);
            return mask;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Colliders()
        {
            var list = new List<BoxCollider>();
            foreach (GameObject go in PlayerLoop.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider box && box.enabled && !box.destroyed) list.Add(box);
            return list;
        }

        /// <summary>The nearest box the ray enters within maxDistance; a ray starting inside a box
        /// does not hit it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Colliders())
            {
                if ((layerMask & 1 << box.gameObject.layer) == 0) continue;
                box.Bounds(out Vector3 min, out Vector3 max);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, v = i == 0 ? d.x : i == 1 ? d.y : d.z;
                    float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) far = -1; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near <= maxDistance && near < hit.distance)
                    hit = new RaycastHit { collider = box, distance = near, point = origin + d * near };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (BoxCollider box in Colliders())
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                var closest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if ((closest - position).magnitude <= radius) found.Add(box);
            }
            return found.ToArray();
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        static void Notify(GameObject go, string message, object value)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) mb.Call(message, value);
        }

        /// <summary>Moves the bodies, then sends OnCollisionEnter, OnTriggerEnter and OnTriggerExit
        /// for the pairs of boxes that began or stopped touching; at least one must have a body.</summary>
        internal static void Simulate()
        {
            // Bodies only move by their own velocity here: unlike Unity, touching boxes are never
            // pushed apart, and only OnCollisionEnter is sent, with no OnCollisionStay,
            // OnCollisionExit or OnTriggerStay.
            foreach (GameObject go in PlayerLoop.objects.ToArray())
                if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody rb) rb.Integrate(Time.fixedDeltaTime);
            List<BoxCollider> boxes = Colliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var events = new List<(BoxCollider, BoxCollider, bool)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Rigidbody ra = boxes[i].attachedRigidbody, rb = boxes[j].attachedRigidbody;
                    if ((ra != null || rb != null) && !ReferenceEquals(ra, rb) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
                }
            // Exits first, so what leaves one box and enters another in one step ends inside the second.
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && boxes.Contains(a) && boxes.Contains(b)) events.Add((a, b, false));
            foreach (var (a, b) in now)
                if (!contacts.Contains((a, b))) events.Add((a, b, true));
            contacts = now;
            foreach (var (a, b, enter) in events)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
                    Notify(a.gameObject, message, b);
                    Notify(b.gameObject, message, a);
                }
                else if (enter)
                {
                    Notify(a.gameObject, "OnCollisionEnter", new Collision { other = b });
                    Notify(b.gameObject, "OnCollisionEnter", new Collision { other = a });
                }
            }
        }
    }
}
