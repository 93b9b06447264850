// Stand-in for the Unity engine's player loop: the part of the engine that runs a built game.
// It holds the running scene's objects, calls the scripts' messages by name as the engine does
// (Awake, OnEnable, Start, FixedUpdate, the trigger and mouse messages, Update, LateUpdate, OnGUI,
// OnApplicationQuit), runs invokes and coroutines, plays the animators' clips, destroys at the end
// of the frame and switches scenes with the objects a host builds for each. An exception thrown by
// a message is logged and the loop goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LiH.Tests")]

namespace UnityEngine.StandIn
{
    public static class Player
    {
        public const float FixedStep = 0.02f;
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int counter, pendingScene = -1;
        static bool building, quitting;
        static float fixedTime;
        static AsyncOperation loading;
        static int loadingIndex;
        static GameObject hovered;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public AsyncOperation wait; }

        public static int SceneIndex { get; private set; } = -1;
        public static int FrameCount { get; private set; }
        public static bool HasQuit { get; private set; }
        // The PlayerPrefs file; the host names it.
        public static string PrefsFile { get; set; }
        // What the scripts log and the exceptions the loop catches, as they come.
        public static Action<string> OnLog = s => Console.WriteLine(s.Length > 400 ? s.Substring(0, 400) + " …" : s);
        public static Action<AudioSource, AudioClip> OnSound;
        // The calls of the last frame's GUI repaint pass.
        public static List<GuiCall> Drawn { get { return Gui.drawn; } }

        public static string DataPath { get { return Application.dataPath; } set { Application.dataPath = value; } }
        public static void SetScreen(int width, int height, params Resolution[] resolutions) { Screen.width = width; Screen.height = height; Screen.resolutions = resolutions; }
        public static void SetSeed(int seed) { Random.Source = new System.Random(seed); }

        public static void AddScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }

        // Loads the scene at once (the engine's first scene, or a test's).
        public static void Start(int buildIndex) { pendingScene = buildIndex; SwitchScene(); }

        // ---- objects ----
        // A new object enters the scene; made while the game runs, it is awake (its scripts wake as added).
        internal static void Register(GameObject go) { go.inScene = true; go.order = ++counter; all.Add(go); if (!building) go.awakened = true; }
        // A prefab: an object kept out of the scene, that Instantiate copies into it.
        public static GameObject Prefab(string name) { var g = new GameObject(false) { name = name }; return g; }
        // A child object, in the scene or in the prefab its parent is in.
        public static GameObject Child(GameObject parent, string name)
        {
            var g = new GameObject(parent.inScene) { name = name };
            g.transform.SetParent(parent.transform);
            g.transform.localPosition = new Vector3(0, 0, 0);
            return g;
        }
        public static List<GameObject> AllObjects() { return all.FindAll(g => !g.destroyed); }
        internal static List<GameObject> Objects() { return all.FindAll(g => g.activeInHierarchy); }

        public static Component Add(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (go.inScene && !building && go.activeInHierarchy && go.awakened) Wake(c);
            return c;
        }

        // Awake and OnEnable for the object's scripts that have not had them, children included.
        internal static void Awaken(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            go.awakened = true;
            foreach (var c in go.components.ToArray()) Wake(c);
            foreach (var child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }
        static void Wake(Component c)
        {
            var b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled) Send(b, "OnEnable");
        }
        internal static void Enabled(Behaviour b) { var m = b as MonoBehaviour; if (m != null && m.awoken && m.gameObject.activeInHierarchy) Send(m, "OnEnable"); }

        internal static void ScheduleDestroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }
        /// <summary>
        /// No OnDisable or OnDestroy message reaches the scripts destroyed here, unlike Unity,
        /// which sends both.
        /// </summary>
        static void DestroyNow(Object o)
        {
            var go = o as GameObject;
            if (go != null)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (var c in go.components) c.destroyed = true;
                all.Remove(go);
            }
            else if (o is Component && !(o is Transform)) ((Component)o).gameObject.components.Remove((Component)o);
            o.destroyed = true;
        }

        // ---- messages ----
        static MethodInfo Method(Type t, string name, int args)
        {
            string key = t.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (var k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                    m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                methods[key] = m;
            }
            return m;
        }
        internal static bool Has(MonoBehaviour b, string name, int args = 0) { return Method(b.GetType(), name, args) != null; }

        // Calls a script's method by name and logs what it throws; the value it returns, if any.
        internal static object Send(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Exception(b, name, e.InnerException); return null; }
        }
        static void Exception(MonoBehaviour b, string name, Exception e)
        {
            Log("exception", e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + name + " on '" + b.name + "')\n" + e.StackTrace);
        }

        public static void Log(string kind, object message) { if (OnLog != null) OnLog("[" + kind + "] " + message); }
        internal static void Sound(AudioSource s, AudioClip c) { if (OnSound != null) OnSound(s, c); }

        // The scripts that run: enabled, on active objects, awake.
        static List<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in all.ToArray())
                if (g.activeInHierarchy)
                    foreach (var c in g.components)
                    {
                        var b = c as MonoBehaviour;
                        if (b != null && b.enabled && b.awoken && !b.destroyed) list.Add(b);
                    }
            return list;
        }
        // To the scripts that have started, as the engine's update messages go.
        static void SendAll(string name)
        {
            foreach (var b in Running()) if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, name);
        }
        internal static void SendTo(GameObject g, string name, params object[] args)
        {
            foreach (var c in g.components.ToArray())
            {
                var b = c as MonoBehaviour;
                if (b != null && b.enabled && b.awoken && !b.destroyed) Send(b, name, args);
            }
        }

        // ---- invokes and coroutines ----
        internal static void Invoke(MonoBehaviour b, string name, float time)
        {
            invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(b, new KeyValuePair<string, float>(name, time)));
        }
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator body)
        {
            if (body == null) return null;
            var r = new Routine { owner = b, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }
        static void Step(Routine r)
        {
            try
            {
                if (r.body.MoveNext()) { r.wait = r.body.Current as AsyncOperation; return; }
            }
            catch (Exception e) { Exception(r.owner, "coroutine", e); }
            routines.Remove(r);
        }

        // ---- the frame ----
        public static void Run(int frames) { for (int i = 0; i < frames && !HasQuit; i++) Frame(); }

        public static void Frame()
        {
            if (HasQuit) return;
            // Start before a script's first update, for scripts made by another's Start too.
            for (var todo = Running().FindAll(b => !b.started); todo.Count > 0; todo = Running().FindAll(b => !b.started))
                foreach (var b in todo)
                    if (!b.started && b.enabled && !b.destroyed) { b.started = true; Send(b, "Start"); }

            fixedTime += Time.deltaTime;
            while (fixedTime >= FixedStep)
            {
                fixedTime -= FixedStep;
                SendAll("FixedUpdate");
                Triggers();
            }
            MouseMessages();
            SendAll("Update");

            foreach (var inv in invokes.ToArray())
            {
                invokes.Remove(inv);
                float left = inv.Value.Value - Time.deltaTime;
                if (inv.Key.destroyed) continue;
                if (left > 0) invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(inv.Key, new KeyValuePair<string, float>(inv.Value.Key, left)));
                else Send(inv.Key, inv.Value.Key);
            }
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                // Only a yielded AsyncOperation holds a routine back, and any other value, a
                // Coroutine included, resumes it the next frame, unlike Unity, which waits for a
                // nested coroutine to finish.
                if (r.wait == null || r.wait.isDone) Step(r);
            }

            // The animators play their clips, sending the clips' events.
            foreach (var g in Objects())
                foreach (var a in g.components.OfType<Animator>().ToArray()) a.Update(Time.deltaTime);
            SendAll("LateUpdate");
            Gui.Frame(Running().Where(b => b.started && Has(b, "OnGUI")).ToList(), b => Send(b, "OnGUI"));

            foreach (var o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            Input.EndFrame();
            FrameCount++;

            // Async progress climbs by a fixed 0.05 a frame up to 0.9, and the scene switches once
            // it gets there, a pace unrelated to any loading work, unlike Unity.
            if (loading != null && !loading.isDone)
            {
                loading._progress = Math.Min(0.9f, loading._progress + 0.05f);
                if (loading._progress >= 0.9f) pendingScene = loadingIndex;
            }
            if (quitting) { foreach (var b in Running()) Send(b, "OnApplicationQuit"); HasQuit = true; }
            else if (pendingScene >= 0) SwitchScene();
        }

        // ---- scenes ----
        internal static void LoadScene(int index)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index;
        }
        internal static AsyncOperation LoadSceneAsync(string name)
        {
            var s = scenes.FirstOrDefault(kv => kv.Value.Key == name);
            if (s.Value.Key == null) throw new ArgumentException("Scene '" + name + "' is not in the build");
            loadingIndex = s.Key;
            return loading = new AsyncOperation();
        }
        static void SwitchScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var g in all.ToArray())
                if (!g.transform.Root().gameObject.keep) DestroyNow(g);
            invokes.RemoveAll(i => i.Key.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            touching.Clear();
            hovered = null;
            SceneIndex = index;
            var before = new HashSet<GameObject>(all);
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (var g in all.ToArray()) if (!before.Contains(g)) Awaken(g);
            if (loading != null) { loading._progress = 1f; loading.isDone = true; loading = null; }
        }

        // ---- input a host gives ----
        public static void KeyDown(KeyCode k) { if (Input.held.Add(k)) Input.down.Add(k); }
        public static void KeyUp(KeyCode k) { if (Input.held.Remove(k)) Input.up.Add(k); }
        public static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        public static void MouseButton(int button, bool pressed)
        {
            if (Input.buttons[button] == pressed) return;
            Input.buttons[button] = pressed;
            if (pressed) Input.buttonsDown[button] = true; else Input.buttonsUp[button] = true;
        }
        public static void Scroll(float amount) { Input.scroll = amount; }

        // As in the engine, the player quits at the end of the frame, after OnApplicationQuit.
        public static void Quit() { quitting = true; }

        // ---- 2D physics: the mouse and the triggers ----
        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (var g in all)
                if (g.activeInHierarchy)
                    foreach (var c in g.components) { var col = c as Collider2D; if (col != null && col.enabled) list.Add(col); }
            return list;
        }
        // The collider at a world point nearest the camera (the smallest z), the newest on a tie.
        internal static Collider2D ColliderAt(Vector2 p)
        {
            Collider2D best = null;
            foreach (var c in Colliders())
                if (c.Bounds().Contains(p) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
            return best;
        }
        static void MouseMessages()
        {
            var cam = Camera.main;
            var hit = cam == null ? null : ColliderAt(cam.ScreenToWorldPoint(Input.mousePosition));
            var now = hit == null ? null : hit.gameObject;
            // No OnMouseEnter is sent when the pointer reaches a collider, only OnMouseOver each
            // frame and OnMouseExit on leaving, unlike Unity, which sends OnMouseEnter too.
            if (hovered != null && hovered != now && !hovered.destroyed) SendTo(hovered, "OnMouseExit");
            hovered = now;
            if (now != null) SendTo(now, "OnMouseOver");
        }
        static bool Listens(GameObject g)
        {
            foreach (var c in g.components) { var b = c as MonoBehaviour; if (b != null && (Has(b, "OnTriggerEnter2D", 1) || Has(b, "OnTriggerStay2D", 1))) return true; }
            return false;
        }
        static void Triggers()
        {
            var cols = Colliders();
            var listening = cols.Select(c => Listens(c.gameObject)).ToArray();
            var now = new HashSet<long>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (!listening[i] && !listening[j]) continue;
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || !Overlap(a.Bounds(), b.Bounds())) continue;
                    long key = ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);
                    now.Add(key);
                    // A pair that stops overlapping gets no OnTriggerExit2D, and neither side
                    // needs a Rigidbody2D, unlike Unity, which sends that message and needs a body
                    // on one of the pair.
                    string msg = touching.Contains(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    SendTo(a.gameObject, msg, b);
                    SendTo(b.gameObject, msg, a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }
        static bool Overlap(Rect a, Rect b) { return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height; }
    }
}
