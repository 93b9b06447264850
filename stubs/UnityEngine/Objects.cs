// Stand-in for the Unity engine (UnityEngine.dll): objects, game objects, components and transforms.
// Objects live in the running scene (Player) unless they are prefabs; Destroy takes effect at the end
// of the frame, after which a destroyed object compares equal to null, as in the engine.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Player.ScheduleDestroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.Root().gameObject.keep = true;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, keep, awakened;
        internal int order;
        bool active = true;
        string _tag = "Untagged";

        public GameObject() : this(true) { }
        internal GameObject(bool inScene)
        {
            name = "New Game Object";
            components.Add(new Transform { go = this });
            if (inScene) Player.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public string tag { get { return _tag; } set { _tag = value; } }
        public bool activeSelf { get { return active; } }
        public bool isStatic { get; set; }
        internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Only activating calls into the player, and Wake skips scripts already awake, so
            // reactivating sends no OnEnable and deactivating sends no OnDisable, unlike Unity,
            // which sends both.
            if (value && inScene) Player.Awaken(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (!c.destroyed && c is T) return c as T;
            return null;
        }
        public Component[] GetComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)Player.Add(this, typeof(T)); }

        /// <summary>
        /// A name is matched whole against active objects, so a name with '/' finds nothing by
        /// path, unlike Unity, which walks the hierarchy for such a name.
        /// </summary>
        public static GameObject Find(string name) { return Player.Objects().Find(g => g.name == name); }
        /// <summary>
        /// A tag that no active object carries gives null here even when it is not a defined tag,
        /// unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Player.Objects().Find(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.Objects().FindAll(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        static int ids;
        internal readonly int id = ++ids;
        internal bool awoken, started;
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            // Disabling sends no OnDisable, unlike Unity.
            set { if (_enabled != value) { _enabled = value; if (value) Player.Enabled(this); } }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Player.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return Player.StartCoroutine(this, (System.Collections.IEnumerator)Player.Send(this, methodName)); }
    }

    public sealed class Coroutine { }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = new Vector3(1, 1, 1);
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return _parent == null ? localPos : _parent.TransformPoint(localPos); }
            set { localPos = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? localRot : _parent.rotation * localRot; }
            set { localRot = _parent == null ? value : _parent.rotation.Inverse() * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        internal Vector3 lossyScale
        {
            get { var s = _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale; return new Vector3(s.x * scale.x, s.y * scale.y, s.z * scale.z); }
        }

        Vector3 TransformPoint(Vector3 p)
        {
            var r = rotation.Rotate(new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z));
            var o = position;
            return new Vector3(o.x + r.x, o.y + r.y, o.z + r.z);
        }
        Vector3 InverseTransformPoint(Vector3 p)
        {
            var r = rotation.Inverse().Rotate(p - position);
            return new Vector3(Div(r.x, scale.x), Div(r.y, scale.y), Div(r.z, scale.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        // Keeps the world position, rotation and scale, as the engine's SetParent does.
        public void SetParent(Transform p)
        {
            Vector3 pos = position; Quaternion rot = rotation; Vector3 ls = lossyScale;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            var ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
            scale = new Vector3(Div(ls.x, ps.x), Div(ls.y, ps.y), Div(ls.z, ps.z));
            rotation = rot;
            position = pos;
        }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Only direct children are searched, by exact name, unlike Unity, which also accepts a '/'
        /// path down the hierarchy.
        /// </summary>
        public Transform Find(string n) { return children.Find(c => c.name == n); }
        public Transform FindChild(string n) { return Find(n); }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }
        public void Translate(Vector3 t)
        {
            var d = rotation.Rotate(t);
            var p = position;
            position = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
        }
        internal Transform Root() { return _parent == null ? this : _parent.Root(); }
    }
}
