// Stand-in for the Unity engine (UnityEngine), part 2: objects, components, transforms, the
// lifecycle messages, coroutines, SendMessage and the frame loop (PlayerLoop.Frame). Scenes are
// built in code by the host; prefabs are objects kept out of the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Fakes the Unity object model for a host-driven loop: objects and components live in the
    /// shared PlayerLoop.objects list, and lifecycle and SendMessage calls are found by name
    /// through reflection and cached per type. The host builds a scene with Load, then calls Frame
    /// once per 0.02 s step, which runs Start, FixedUpdate, physics, Update, coroutines and
    /// LateUpdate, then the destroys that are due. SetActive, enabled, AddComponent and Instantiate
    /// run Awake, OnEnable or OnDisable as soon as an object in the scene comes alive or goes.
    /// </summary>
    public class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Copies the whole object tree of original, with its components' field values;
        /// references into the copied tree point at the copy's parts.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            CloneTree(source, map);
            foreach (Object copy in map.Values)
                for (Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, Remap(f.GetValue(copy), map));
            var root = (GameObject)map[source];
            root.name = source.name + "(Clone)";
            root.transform.parentTransform = null;
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (Object copy in map.Values)
                if (copy is GameObject go) PlayerLoop.objects.Add(go);
            PlayerLoop.Activate(root);
            return map[original];
        }

        static void CloneTree(GameObject go, Dictionary<Object, Object> map)
        {
            map[go] = (Object)go.MemberwiseClone();
            foreach (Component c in go.components)
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, unlike
                // Unity, whose Instantiate copies only serialized fields and leaves the others at
                // their initial values; only the lifecycle flags and coroutines are reset here.
                var copy = (Component)c.MemberwiseClone();
                if (copy is MonoBehaviour mb) { mb.awoken = mb.started = false; mb.coroutines = new List<Coroutine>(); }
                map[c] = copy;
            }
            foreach (Transform child in go.transform.children) CloneTree(child.gameObject, map);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : value;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copies = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copies.Add(Remap(item, map));
                return copies;
            }
            return value;
        }

        /// <summary>Removed at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) PlayerLoop.pending.Add((obj, Time.time + t));
        }

        public static void DestroyObject(Object obj, float t = 0) => Destroy(obj, t);

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isActive = true;
        public Transform transform;
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => isActive;
        public bool activeInHierarchy => isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        /// <summary>Awake and OnEnable run on what comes alive, OnDisable on what goes, as in Unity.</summary>
        public void SetActive(bool value)
        {
            if (value == isActive) return;
            bool was = activeInHierarchy;
            if (!value) PlayerLoop.Deactivate(this);
            isActive = value;
            if (!was && activeInHierarchy) PlayerLoop.Activate(this);
        }

        public T GetComponent<T>()
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && PlayerLoop.objects.Contains(this)) PlayerLoop.Awaken(c);
            return c;
        }

        /// <summary>The first active object of that name in the scene.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method on every script of this object; a missing receiver is logged
        /// as an error unless DontRequireReceiver.</summary>
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.Call(method, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        /// <summary>SendMessage to this object and every active object under it.</summary>
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(method, value, options);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) child.gameObject.BroadcastMessage(method, value, options);
        }

        /// <summary>
        /// Destroying runs OnDisable through Deactivate but never sends OnDestroy, unlike Unity,
        /// which calls OnDestroy on each script of a destroyed object.
        /// </summary>
        internal override void DestroyNow()
        {
            PlayerLoop.Deactivate(this);
            isActive = false;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components) c.destroyed = true;
            transform.parentTransform?.children.Remove(transform);
            PlayerLoop.objects.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(method, value, options);

        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.BroadcastMessage(method, value, options);

        internal override void DestroyNow()
        {
            if (this is Behaviour b && b.enabled) b.enabled = false;
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        /// <summary>Switching runs OnEnable or OnDisable when the object is alive.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    mb.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int lastFrame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls the named method with value if it takes one argument; false when there is
        /// none. An exception from it is logged and the caller goes on, as in Unity.</summary>
        internal bool Call(string name, object value = null)
        {
            MethodInfo m = Method(GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }

        /// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (PlayerLoop.Step(c)) coroutines.Add(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Method(GetType(), methodName).Invoke(this, null));
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 TransformDirection(Vector3 v) => rotation * v;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
        /// <summary>
        /// There is no scale in these transforms, so points map by position and rotation only,
        /// unlike Unity, whose TransformPoint also applies scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 v) => position + rotation * v;
        public Vector3 InverseTransformPoint(Vector3 v) => Quaternion.Inverse(rotation) * (v - position);

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void LookAt(Transform target) => LookAt(target.position);
    }

    /// <summary>The engine's frame loop, run by the host: one frame is one fixed step of 0.02 s.</summary>
    public static class PlayerLoop
    {
        /// <summary>The objects of the scene, active or not.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float at)> pending = new List<(Object, float)>();
        static bool loading;

        /// <summary>Builds a scene: the old one is destroyed, build makes the objects, then Awake and
        /// OnEnable run on what is active.</summary>
        public static void Load(Action build)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.destroyed) go.DestroyNow();
            pending.Clear();
            Physics.contacts.Clear();
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Activate(go);
        }

        /// <summary>Takes an object and everything under it out of the scene, to be instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        internal static void Awaken(Component c)
        {
            if (loading || !(c is MonoBehaviour mb)) return;
            if (!mb.awoken) { mb.awoken = true; mb.Call("Awake"); }
            if (mb.enabled && !mb.destroyed) mb.Call("OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    mb.coroutines.Clear();
                    if (mb.enabled) mb.Call("OnDisable");
                }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Live(bool enabledOnly = true)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && (mb.enabled || !enabledOnly) && go.activeInHierarchy)
                        yield return mb;
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (!mb.started) { mb.started = true; mb.Call("Start"); }
            foreach (MonoBehaviour mb in Live()) mb.Call(message);
        }

        /// <summary>Steps a coroutine; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            if (!c.routine.MoveNext()) return false;
            // Only WaitForSeconds delays a routine; any other yielded value, including a
            // Coroutine, a WaitForFixedUpdate or a WaitForEndOfFrame, resumes it on the next
            // frame. In Unity, yielding a Coroutine waits until that routine ends.
            c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        /// <summary>One frame: FixedUpdate, the physics step, Update, coroutines, LateUpdate, then
        /// the destroys that are due.</summary>
        public static void Frame()
        {
            // Each frame runs FixedUpdate exactly once, unlike Unity, which runs it zero or more
            // times per frame depending on the time that has passed.
            Time.frameCount++;
            Run("FixedUpdate");
            Physics.Simulate();
            Run("Update");
            foreach (MonoBehaviour mb in Live(false))
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (c.resumeAt <= Time.time + 1e-4f && c.lastFrame != Time.frameCount && !mb.destroyed && mb.coroutines.Contains(c) && !Step(c))
                        mb.coroutines.Remove(c);
            Run("LateUpdate");
            foreach (var (obj, at) in pending.ToArray())
                if (at <= Time.time + 1e-4f)
                {
                    pending.Remove((obj, at));
                    if (!obj.destroyed) obj.DestroyNow();
                }
        }
    }
}
