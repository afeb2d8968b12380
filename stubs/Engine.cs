// Stand-in for the game engine's object model, messages and frame loop (see README.md).
// Not the engine: only what the game's scripts call, run the way the engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj) { Engine.pendingDestroy.Add(obj); }

        /// <summary>
        /// Marks the root of the passed object's hierarchy as kept, even when a child is passed;
        /// Unity only keeps root GameObjects and, for a child, logs a warning and keeps nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type) { return Engine.Find(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type) { return Engine.Find(type).ToArray(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Instantiate(original, parent); }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Walk().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            var before = transform.Walk().Select(t => t.gameObject.activeInHierarchy).ToList();
            active = value;
            var all = transform.Walk().ToList();
            for (int i = 0; i < all.Count; i++)
            {
                var go = all[i].gameObject;
                if (before[i] == go.activeInHierarchy || Engine.building) continue;
                foreach (var c in go.components.ToList())
                {
                    if (value) Engine.Wake(c);
                    else if (c is Behaviour b && b.awoken)
                    {
                        if (b.enabled) Engine.Send(b, "OnDisable");
                        if (b is MonoBehaviour m) m.StopAllCoroutines();
                    }
                }
            }
        }

        /// <summary>
        /// A tag no object uses gives an empty array here, while Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal bool awoken;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return on && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts the routine whatever the object's state; Unity refuses to start a coroutine on an
        /// inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Resume(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.coroutines.Where(c => c.owner == (object)this)) c.done = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waiting;
        internal double remaining;
        internal int frame, stamp;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }

    /// <summary>
    /// The player loop: one Frame() is one frame of 0.02 s of real time, in the order that the
    /// README's engine notes give. The host (player/) registers scenes and calls Frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(int frame, Action action)> nextFrame = new List<(int, Action)>();
        internal static bool building;
        internal static string pendingScene;
        static int frame, stamp;
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs the action on a later frame, after that frame's Update.</summary>
        internal static void Later(Action action) { nextFrame.Add((frame, action)); }

        /// <summary>Every live object, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        /// <summary>Exceptions thrown by scripts; logged as the engine logs them, and kept.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal static IEnumerable<Component> Find(Type type)
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType);
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList());
        }

        internal static void Send(Component c, string message, object arg = null)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = c.GetType(); method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                var result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Application.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, LogType.Exception);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            var copy = Copy(source.transform, map);
            foreach (var pair in map.ToList())
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.Name.Contains("k__BackingField") && !(f.Name is "awoken" or "started" or "destroyed"))
                            f.SetValue(pair.Value, Map(f.GetValue(from), map));
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (copy.activeInHierarchy)
                foreach (var c in copy.GetComponentsInChildren<Component>()) if (c.gameObject.activeInHierarchy && !c.awoken) Wake(c);
            return (T)map[original];
        }

        static GameObject Copy(Transform from, Dictionary<object, object> map)
        {
            var go = new GameObject(from.gameObject.name) { tag = from.gameObject.tag, layer = from.gameObject.layer, active = from.gameObject.active };
            go.transform.localPosition = from.localPosition;
            go.transform.localRotation = from.localRotation;
            map[from.gameObject] = go;
            map[from] = go.transform;
            foreach (var c in from.gameObject.components.Where(c => !(c is Transform)))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in from.children)
            {
                var cc = Copy(child, map).transform;
                cc.parentField = go.transform;
                go.transform.children.Add(cc);
            }
            return go;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Object || value is Delegate) return value;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Map(item, map));
                return copy;
            }
            if (value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is IEnumerable))
            {
                var copy = Activator.CreateInstance(value.GetType());
                foreach (var f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, Map(f.GetValue(value), map));
                return copy;
            }
            return value;
        }

        internal static void Resume(Coroutine c)
        {
            if (c.done) return;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Fail(e); more = false; }
            if (!more) { c.done = true; return; }
            c.waiting = c.routine.Current;
            c.remaining = c.waiting is WaitForSeconds w ? w.seconds : 0;
            c.frame = frame;
            c.stamp = stamp;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            int now = ++stamp;
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !c.owner.gameObject.activeInHierarchy) continue;
                if (endOfFrame != c.waiting is WaitForEndOfFrame || c.stamp >= now) continue;
                if (!endOfFrame && c.frame == frame) continue;
                if (c.waiting is WaitForSeconds && (c.remaining -= Time.deltaTime) > 1e-5) continue;
                Resume(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>The host's frame step.</summary>
        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 0.02 s of unscaled time, unlike Unity, where deltaTime is
            // the measured length of the last frame.
            Time.unscaledDeltaTime = 0.02f;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (var b in Behaviours())
                if (!b.started && b.isActiveAndEnabled && b.awoken)
                {
                    b.started = true;
                    Send(b, "Start");
                }

            for (fixedTime += 0.02 * Time.timeScale; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Send(b, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = 0.02f * Time.timeScale;

            Input.BeginFrame();
            // Only Start, FixedUpdate, Update and OnGUI are sent each frame; LateUpdate, which
            // Unity calls after Update, is never sent.
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            var due = nextFrame.Where(l => l.frame < frame).ToList();
            nextFrame.RemoveAll(due.Contains);
            foreach (var later in due) later.action();
            RunCoroutines(false);

            GUI.labels.Clear();
            // OnGUI is sent once per frame here, whereas Unity calls it at least twice per frame
            // (layout and repaint) plus once per input event.
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Send(b, "OnGUI");
            RunCoroutines(true);
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>Destroys, then a requested scene load, until none is left.</summary>
        internal static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0 || pendingScene != null)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
                if (pendingScene != null && pendingDestroy.Count == 0)
                {
                    var name = pendingScene;
                    pendingScene = null;
                    foreach (var go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
                    SceneManagement.SceneManager.Build(name);
                }
            }
        }

        static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                foreach (var t in go.transform.Walk().Reverse().ToList())
                {
                    foreach (var c in t.gameObject.components.ToList()) DestroyNow(c);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
                return;
            }
            var comp = (Component)o;
            if (comp is Behaviour b && b.awoken && b.enabled && comp.gameObject.activeInHierarchy) Send(b, "OnDisable");
            if (comp.awoken) Send(comp, "OnDestroy");
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
            if (comp is MonoBehaviour m) m.StopAllCoroutines();
        }

        /// <summary>Builds a scene: creation first, then every Awake in creation order.</summary>
        internal static void BuildScene(Action build)
        {
            building = true;
            int first = objects.Count;
            try { build(); }
            finally { building = false; }
            foreach (var go in objects.Skip(first).ToList())
                foreach (var c in go.components.ToList())
                    if (go.activeInHierarchy && !c.destroyed && !c.awoken) Wake(c);
        }

        /// <summary>The host quits: OnApplicationQuit for every behaviour.</summary>
        public static void Quit()
        {
            foreach (var b in Behaviours()) Send(b, "OnApplicationQuit");
        }

        /// <summary>A fresh engine, as a new process would start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) pendingDestroy.Add(go);
            pendingScene = null;
            EndOfFrame();
            objects.Clear();
            coroutines.Clear();
            nextFrame.Clear();
            errors.Clear();
            QualitySettings.SetQualityLevel(5, true);
            Application.targetFrameRate = -1;
            Time.timeScale = 1;
            Time.time = 0;
            fixedTime = 0;
            frame = 0;
            Physics.ignored.Clear();
            Physics.contacts.Clear();
            PlayerPrefs.DeleteAll();
            GUI.labels.Clear();
            Input.Release();
            Input.EndFrame();
            Input.BeginFrame();
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.InitializeInstance(null);
            Purchasing.StandInStore.Reset();
            SceneManagement.SceneManager.Reset();
        }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent { get { return parentField; } set { SetParent(value, true); } }
        public Transform root { get { return parentField == null ? this : parentField.root; } }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            var position = this.position;
            var rotation = this.rotation;
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
            }
        }

        /// <summary>
        /// Position and rotation compose only the parents' positions and rotations; there is no
        /// scale, whereas Unity also applies each parent's scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
            set { localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotation.Normal : parentField.rotation * localRotation.Normal; }
            set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value.Normal; }
        }

        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (var child in children.ToList())
                foreach (var t in child.Walk()) yield return t;
        }
    }
}
