// Stand-in for the engine's player loop: object registry, messages by name, Instantiate with
// references pointed at the clone, coroutines, Invoke timers, end-of-frame destroys and scene
// loads. EngineHost is the host's side of it (the console start and the tests drive it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's controls: scenes, frames, input and the log.</summary>
    public static class EngineHost
    {
        public const float FrameSeconds = 1f / 60f;

        public static readonly List<string> Log = new List<string>();
        public static bool Echo;

        public static void Reset()
        {
            Engine.Reset();
            Log.Clear();
        }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            Engine.scenes[name] = new SceneEntry { name = name, index = buildIndex, build = build };
        }

        /// <summary>Opens a scene at once, as the editor does when it plays that scene.</summary>
        public static void OpenScene(string name)
        {
            Engine.pendingScene = name;
            Engine.LoadPendingScene();
        }

        /// <summary>Builds objects outside the frame loop; they wake when the build ends.</summary>
        public static void Build(Action build)
        {
            Engine.BeginBuild();
            try
            {
                build();
            }
            finally
            {
                Engine.EndBuild();
            }
        }

        /// <summary>Turns an object and its children into an asset: no messages, kept across loads.</summary>
        public static T MakePrefab<T>(T go) where T : Object
        {
            GameObject root = go as GameObject ?? (go as Component).gameObject;
            Engine.MarkAsset(root);
            return go;
        }

        public static void Step()
        {
            Engine.Frame();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
        }

        /// <summary>Releases a touch and the mouse at a screen point during the next frame.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            Input.pending = new Input.FrameInput { position = screenPoint, release = true };
        }

        /// <summary>Uses the interface during the next frame (a click, a typed field, a toggle).</summary>
        public static void Interact(Action action)
        {
            Input.pending = new Input.FrameInput { position = Input.mousePosition, release = true, overUi = true, action = action };
        }

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Engine.objects.Where(o => !o.destroyed && !o.isAsset).ToArray(); }
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            if (Echo)
            {
                Console.WriteLine(line);
            }
        }
    }

    internal class SceneEntry
    {
        public string name;
        public int index;
        public Action build;
    }

    internal class InvokeEntry
    {
        public MonoBehaviour owner;
        public string method;
        public double next;
        public float rate;
        public bool removed;
    }

    internal static class Engine
    {
        internal static readonly Dictionary<string, SceneEntry> scenes = new Dictionary<string, SceneEntry>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string pendingScene;
        internal static Scene activeScene = new Scene(string.Empty, -1);
        internal static int frame;
        internal static double time;
        static int building;
        static readonly List<GameObject> built = new List<GameObject>();

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            built.Clear();
            building = 0;
            pendingScene = null;
            activeScene = new Scene(string.Empty, -1);
            frame = 0;
            time = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Physics.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building > 0)
            {
                built.Add(go);
            }
        }

        internal static void BeginBuild()
        {
            building++;
        }

        internal static void EndBuild()
        {
            if (--building > 0)
            {
                return;
            }
            GameObject[] list = built.ToArray();
            built.Clear();
            foreach (GameObject go in list)
            {
                if (!go.destroyed && !go.isAsset && go.activeInHierarchy)
                {
                    WakeObject(go);
                }
            }
        }

        internal static void MarkAsset(GameObject go)
        {
            go.isAsset = true;
            objects.Remove(go);
            built.Remove(go);
            foreach (Component c in go.components)
            {
                components.Remove(c);
            }
            foreach (Transform child in go.transform.children)
            {
                MarkAsset(child.gameObject);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.owner.isAsset)
            {
                return;
            }
            components.Add(c);
            if (building == 0 && c.owner.activeInHierarchy)
            {
                Wake(c);
            }
        }

        static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (go.activeInHierarchy && !c.destroyed)
                {
                    Wake(c);
                }
            }
        }

        static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (!c.enableSent && (!(c is Behaviour b) || b.enabled) && c.owner.activeInHierarchy && !c.destroyed)
            {
                c.enableSent = true;
                Send(c, "OnEnable");
            }
        }

        static void Sleep(Component c)
        {
            if (c.enableSent)
            {
                c.enableSent = false;
                Send(c, "OnDisable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (go.isAsset || building > 0 || go.activeInHierarchy == was)
            {
                return;
            }
            Propagate(go, !was, true);
        }

        static void Propagate(GameObject go, bool nowActive, bool first)
        {
            if (!go.activeSelf && !first)
            {
                return;
            }
            if (nowActive)
            {
                WakeObject(go);
            }
            else
            {
                foreach (Component c in go.components.ToArray())
                {
                    Sleep(c);
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb, co => true);
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Propagate(child.gameObject, nowActive, false);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.owner == null || b.owner.isAsset || !b.awoken || !b.owner.activeInHierarchy)
            {
                return;
            }
            if (b.enabled)
            {
                Wake(b);
            }
            else
            {
                Sleep(b);
            }
        }

        // ---- messages -------------------------------------------------------------------

        static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == args)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            methods[key] = found;
            return found;
        }

        internal static bool Has(Component c, string name)
        {
            return Method(c.GetType(), name, 0) != null;
        }

        internal static void Send(Component c, string name, params object[] args)
        {
            if (!(c is MonoBehaviour mb))
            {
                return;
            }
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null && args.Length > 0)
            {
                m = Method(c.GetType(), name, 0);
                args = new object[0];
            }
            if (m == null)
            {
                return;
            }
            object result = Call(c, m, args);
            if (result is IEnumerator routine)
            {
                StartCoroutine(mb, routine, null);
            }
        }

        static object Call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, c);
                return null;
            }
        }

        internal static void SendToObject(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!c.destroyed && go.activeInHierarchy)
                {
                    Send(c, name, arg);
                }
            }
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started!");
                return null;
            }
            return Call(mb, m, new object[0]) as IEnumerator;
        }

        // ---- coroutines and timers --------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, methodName = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.lastFrame = frame;
            co.waitFor = null;
            co.resumeAt = 0;
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    co.done = true;
                    return;
                }
                if (co.stopped)
                {
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (current is Coroutine other)
                {
                    co.waitFor = other;
                }
                else if (current is WaitForSeconds wait)
                {
                    co.resumeAt = time + wait.seconds - 1e-6;
                }
                // Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included,
                // resumes on the next frame's coroutine pass. Unity resumes WaitForEndOfFrame at
                // the end of the same frame and WaitForFixedUpdate after the next fixed step.
                return;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)owner && !co.done && which(co))
                {
                    co.stopped = true;
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.stopped || co.lastFrame == frame)
                {
                    continue;
                }
                if (!co.owner.Alive || !co.owner.owner.activeInHierarchy)
                {
                    co.stopped = true;
                    continue;
                }
                if (co.waitFor != null && !co.waitFor.done && !co.waitFor.stopped)
                {
                    continue;
                }
                if (time < co.resumeAt)
                {
                    continue;
                }
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done || c.stopped);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, next = time + delay - 1e-6, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in invokes)
            {
                if (e.owner == (object)owner && (method == null || e.method == method))
                {
                    e.removed = true;
                }
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.removed || !e.owner.Alive)
                {
                    e.removed = true;
                    continue;
                }
                if (time < e.next || !e.owner.owner.activeInHierarchy)
                {
                    continue;
                }
                if (e.rate > 0f)
                {
                    e.next += e.rate;
                }
                else
                {
                    e.removed = true;
                }
                MethodInfo m = Method(e.owner.GetType(), e.method, 0);
                if (m != null)
                {
                    Call(e.owner, m, new object[0]);
                }
            }
            invokes.RemoveAll(e => e.removed);
        }

        // ---- the frame -----------------------------------------------------------------

        internal static void Frame()
        {
            frame++;
            // Every frame lasts exactly FrameSeconds times timeScale here, while Unity measures
            // the real time between frames.
            Time.deltaTime = EngineHost.FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            Time.time = (float)time;

            foreach (Component c in Live())
            {
                if (c is MonoBehaviour && !c.started && c.awoken && Running(c))
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            // FixedUpdate and the physics step run exactly once per frame in this stub. Unity runs
            // them on their own fixed timestep, so they can run zero, one or several times in one
            // frame.
            Call("FixedUpdate");
            Physics.Step();
            Input.BeginFrame();
            Call("Update");
            Call("LateUpdate");
            // Coroutines resume here, after LateUpdate. In Unity, coroutines waiting on null or
            // WaitForSeconds resume after Update and before LateUpdate.
            RunCoroutines();
            RunInvokes();
            // OnGUI is sent once per frame here. Unity sends it once for each GUI event, which is
            // often several times per frame.
            Call("OnGUI");
            RunDestroys();
            Input.EndFrame();
            if (pendingScene != null)
            {
                LoadPendingScene();
            }
        }

        static Component[] Live()
        {
            components.RemoveAll(c => !c.Alive);
            return components.ToArray();
        }

        static bool Running(Component c)
        {
            return c.Alive && c.owner.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        static void Call(string message)
        {
            foreach (Component c in Live())
            {
                if (c is MonoBehaviour && c.started && Running(c) && Has(c, message))
                {
                    Send(c, message);
                }
            }
        }

        // ---- destroy and scenes ----------------------------------------------------------

        internal static void Destroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            destroys.Add(new KeyValuePair<Object, double>(obj, time + delay - 1e-6));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (d.Value <= time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            // A Transform passed on its own matches none of the branches below and is quietly left
            // in place, unlike Unity, which logs an error that a transform can't be destroyed.
            if (obj is GameObject go)
            {
                // Destroying an asset is silently ignored here, while Unity logs an error that
                // destroying assets isn't permitted.
                if (go.isAsset)
                {
                    return;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyComponent(c);
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else if (!(obj is Component))
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            Sleep(c);
            if (c.awoken)
            {
                Send(c, "OnDestroy");
            }
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
            }
            c.destroyed = true;
        }

        internal static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && !go.persistent)
                {
                    DestroyNow(go);
                }
            }
            destroys.RemoveAll(d => d.Key.destroyed);
            SceneEntry entry;
            if (!scenes.TryGetValue(name, out entry))
            {
                // A name that matches no registered scene, neither by name nor by build index,
                // still unloads the old scene and makes an empty one under that name. Unity
                // instead logs an error and stays in the current scene.
                entry = scenes.Values.FirstOrDefault(s => s.index.ToString() == name) ?? new SceneEntry { name = name, index = -1 };
            }
            activeScene = new Scene(entry.name, entry.index);
            Debug.Log("[Scene] " + entry.name + " loaded");
            BeginBuild();
            try
            {
                entry.build?.Invoke();
            }
            finally
            {
                EndBuild();
            }
        }

        // ---- finding ---------------------------------------------------------------------

        internal static GameObject FindByName(string name)
        {
            foreach (GameObject go in objects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal static GameObject[] FindByTag(string tag)
        {
            return objects.Where(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }

        internal static List<Object> FindAll(Type type)
        {
            List<Object> found = new List<Object>();
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                found.AddRange(objects.Where(go => !go.destroyed && go.activeInHierarchy));
                return found;
            }
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && Running(c))
                {
                    found.Add(c);
                }
            }
            return found;
        }

        // ---- Instantiate -----------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An Object that is neither a GameObject nor a Component comes back as the same
                // instance here, while Unity's Instantiate returns a new copy of it.
                return original;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            BeginBuild();
            GameObject copy;
            try
            {
                copy = CopyObject(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                {
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        CopyFields(from, (Component)pair.Value, map);
                    }
                }
                copy.transform.SetParent(parent, false);
                if (place)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            }
            finally
            {
                EndBuild();
            }
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            if (!source.activeSelf)
            {
                copy.SetActive(false);
            }
            map[source] = copy;
            Transform from = source.transform;
            Transform to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.anchoredPosition = rf.anchoredPosition;
            }
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyObject(child.gameObject, map);
                childCopy.transform.parentTransform = to;
                to.children.Add(childCopy.transform);
            }
            return copy;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engineType = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = engineType || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsInitOnly)
                    {
                        continue;
                    }
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : value;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                if (typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        copy.SetValue(Remap(copy.GetValue(i), map), i);
                    }
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // Plain serializable class values, including those inside arrays and lists, are shared
            // between the original and the clone here. Unity's Instantiate deep-copies them
            // instead.
            return value;
        }
    }
}
