// Stand-in for Unity's player loop and scene: objects, Awake/Start/Update, coroutines, Invoke, SendMessage, Destroy, level loads.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Static lists hold the scene's objects, awoken scripts, coroutines, Invoke timers and pending
    /// destroys, and GameObject, Transform and MonoBehaviour feed them. Each Frame advances time
    /// and input, then runs posted callbacks, Start, Update, due Invokes and ready coroutines.
    /// EndOfFrame then applies due destroys, a pending level load and a quit.
    /// </summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        internal static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
        internal static string pendingLevel;
        internal static bool quitPending, quitCancelled, quitted;
        internal static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public Coroutine handle = new Coroutine();
            public int readyFrame;
            public float until;
            public object wait;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public float due, rate;
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && !b.go.destroyed; }

        // ---- calls into scripts ----

        static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> methodCache = new Dictionary<Tuple<Type, string>, MethodInfo[]>();

        internal static MethodInfo[] Methods(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out MethodInfo[] found)) return found;
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
                found = list.ToArray();
                methodCache[key] = found;
                return found;
            }
        }

        static MethodInfo Pick(MethodInfo[] ms, bool hasArg)
        {
            if (ms.Length == 0) return null;
            return ms.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
        }

        // Calls target.name(arg) by reflection (private too); what the method throws comes wrapped in a TargetInvocationException.
        internal static object CallMethod(object target, string name, object arg, bool hasArg)
        {
            MethodInfo m = Pick(Methods(target.GetType(), name), hasArg);
            if (m == null) throw new MissingMethodException(target.GetType().Name, name);
            return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static void Guard(Action action, string where)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                var trace = (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_"));
                Debug.LogError("Exception in " + where + ": " + e.GetType().FullName + ": " + e.Message + "\n" + string.Join("\n", trace).TrimEnd());
            }
        }

        // Calls a message (Awake, Start, Update, ...) if the script has it; an IEnumerator result runs as a coroutine.
        static void Message(MonoBehaviour b, string name)
        {
            if (Methods(b.GetType(), name).Length == 0) return;
            Guard(() =>
            {
                object r = CallMethod(b, name, null, false);
                if (r is IEnumerator e) StartCoroutine(b, e, null);
            }, b.GetType().Name + "." + name);
        }

        internal static void SendMessage(GameObject go, string name, object arg, bool hasArg)
        {
            if (go == null || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                MethodInfo m = Pick(Methods(b.GetType(), name), hasArg);
                if (m == null) continue;
                received = true;
                Guard(() =>
                {
                    object r = CallMethod(b, name, arg, hasArg);
                    if (r is IEnumerator e) StartCoroutine(b, e, null);
                }, b.GetType().Name + "." + name);
            }
            if (!received && name != "OnClick") Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- objects ----

        internal static void RunAwake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            behaviours.Add(b);
            Message(b, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (go.isAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && !go.destroyed) RunAwake(b);
            foreach (Transform t in go.transform.children.ToArray())
                AwakeTree(t.gameObject);
        }

        internal static void StopCoroutinesInTree(GameObject go)
        {
            var tree = new HashSet<GameObject>();
            Collect(go, tree);
            foreach (Routine r in routines)
                if (tree.Contains(r.owner.go)) r.handle.finished = true;
        }

        static void Collect(GameObject go, HashSet<GameObject> into)
        {
            into.Add(go);
            foreach (Transform t in go.transform.children) Collect(t.gameObject, into);
        }

        internal static void CreateSerializableFields(Component c)
        {
            if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Scene).Assembly) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (!t.IsClass || t.IsArray || t.IsGenericType || t.IsAbstract || t == typeof(string)) continue;
                if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) continue;
                if (!Attribute.IsDefined(t, typeof(SerializableAttribute)) || t.GetConstructor(Type.EmptyTypes) == null) continue;
                if (f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static IEnumerable<GameObject> Roots()
        {
            return objects.Where(o => !o.destroyed && o.transform.parent == null).ToList();
        }

        // Scenes are not written: a name missing at its first lookup is created there, empty and active, at the root.
        internal static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            // Inactive objects match too, whereas Unity's GameObject.Find skips them.
            GameObject found = Roots().FirstOrDefault(o => o.name == first);
            if (found == null && slash < 0)
                found = objects.FirstOrDefault(o => !o.destroyed && o.name == first);
            if (found == null)
                found = new GameObject(first);
            return slash < 0 ? found : found.transform.Find(path.Substring(slash + 1)).gameObject;
        }

        // Looks a path up from the roots without creating anything; a part "Name[N]" is the N-th (from 1) of that name.
        internal static GameObject FindExisting(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform t = Nth(Roots().Select(o => o.transform), parts[0]);
            for (int i = 1; i < parts.Length && t != null; i++)
                t = Nth(t.children, parts[i]);
            return t == null ? null : t.gameObject;
        }

        static Transform Nth(IEnumerable<Transform> among, string part)
        {
            int n, open = part.LastIndexOf('[');
            if (part.EndsWith("]") && open > 0 && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out n))
                part = part.Substring(0, open);
            else
                n = 1;
            return among.Where(c => c.name == part).Skip(n - 1).FirstOrDefault();
        }

        internal static GameObject LoadAsset(string path)
        {
            if (assets.TryGetValue(path, out GameObject go)) return go;
            go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            Type[] scripts = Engine.PrefabScripts == null ? null : Engine.PrefabScripts(path);
            if (scripts != null)
                foreach (Type t in scripts) go.AddComponent(t);
            assets[path] = go;
            return go;
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            AwakeTree(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name);
            clone.activeSelfValue = source.activeSelfValue;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParentRaw(clone.transform);
            return clone;
        }

        // As Unity's serializer: a script's public fields (every field of the engine's own components) are copied.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            // Private fields marked SerializeField are not copied for scripts, though Unity's
            // Instantiate copies them, and public fields are copied whatever their type,
            // serializable or not.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Scene).Assembly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            lock (doomed) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if ((obj as GameObject ?? (obj as Component)?.go)?.isAsset == true)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss: " + obj.name);
                return;
            }
            // A Transform passed here is dropped without a message, whereas Unity logs that it
            // cannot destroy a Transform.
            if (obj is GameObject go)
            {
                go.transform.DetachRaw();
                DestroyTree(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.go.components.Remove(c);
                Forget(c);
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
            foreach (Component c in go.components) Forget(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Forget(Component c)
        {
            // No OnDisable or OnDestroy message is sent, unlike Unity.
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                foreach (Routine r in routines) if (r.owner == (object)b) r.handle.finished = true;
                invokes.RemoveAll(i => i.owner == (object)b);
            }
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (owner.go.isAsset || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            bool more = false;
            Guard(() => { more = r.body.MoveNext(); }, "coroutine " + r.owner.GetType().Name + "." + (r.name ?? r.body.GetType().Name));
            if (!more) { r.handle.finished = true; return; }
            object y = r.body.Current;
            r.readyFrame = frameCount + 1;
            r.until = 0f;
            r.wait = null;
            // Any other yielded value only waits one frame, whereas Unity also waits on types such
            // as AsyncOperation or CustomYieldInstruction and gives WaitForFixedUpdate and
            // WaitForEndOfFrame their own timing.
            if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
            else if (y is WWW || y is Coroutine) r.wait = y;
            else if (y is IEnumerator nested) r.wait = StartCoroutine(r.owner, nested, null);
        }

        static bool Ready(Routine r)
        {
            if (frameCount < r.readyFrame || Time.time < r.until) return false;
            if (r.wait is WWW www) return www.isDone;
            if (r.wait is Coroutine c) return c.finished;
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines)
                if (r.owner == (object)owner && (name == null || r.name == name)) r.handle.finished = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, name = name, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
        }

        // ---- the frame ----

        internal static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            lock (keysPressed)
            {
                keysDown.Clear();
                keysDown.UnionWith(keysPressed);
                keysPressed.Clear();
            }
            while (posted.TryDequeue(out Action a)) Guard(a, "main-thread callback");

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b) && !b.started && b.enabled && b.go.activeInHierarchy)
                {
                    b.started = true;
                    Message(b, "Start");
                }
            // Only Start and Update run in the loop, whereas Unity would also send FixedUpdate and
            // LateUpdate.
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b) && b.started && b.enabled && b.go.activeInHierarchy)
                    Message(b, "Update");

            foreach (Invocation i in invokes.ToArray())
            {
                if (Time.time < i.due || !invokes.Contains(i)) continue;
                if (i.rate > 0f) i.due += i.rate; else invokes.Remove(i);
                if (Live(i.owner)) Guard(() => CallMethod(i.owner, i.name, null, false), i.owner.GetType().Name + "." + i.name);
            }

            foreach (Routine r in routines.ToArray())
                if (!r.handle.finished && Ready(r)) Step(r);
            routines.RemoveAll(r => r.handle.finished);

            EndOfFrame();
        }

        static void EndOfFrame()
        {
            keysDown.Clear();
            List<Object> now;
            lock (doomed)
            {
                now = doomed.Where(p => p.Value <= Time.time).Select(p => p.Key).ToList();
                doomed.RemoveAll(p => p.Value <= Time.time);
            }
            foreach (Object o in now) DestroyNow(o);

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject root in Roots())
                    if (!root.dontDestroy) DestroyNow(root);
                Application.loadedLevelName = level;
                if (Engine.SceneBuilder != null) Guard(() => Engine.SceneBuilder(level), "loading level " + level);
            }

            if (quitPending) Quit(false);
        }

        // OnApplicationQuit on every script; a script's Application.CancelQuit stops a quit unless the host forces it.
        internal static void Quit(bool force)
        {
            quitPending = false;
            quitCancelled = false;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b)) Message(b, "OnApplicationQuit");
            if (force || !quitCancelled) quitted = true;
        }

        // Like UnitySendMessage: the message goes to the scene object whose script has that public method.
        internal static void SendToOwnerOf(string method, string arg)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Live(b) && b.go.activeInHierarchy && b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Any(m => m.Name == method))
                {
                    SendMessage(b.go, method, arg, true);
                    return;
                }
            Debug.LogError("No object has a method " + method + " for the phone's answer");
        }

        internal static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (Component c in go.components)
            {
                if (c is UIButton button && !button.isEnabled) return false;
                if (c is Collider col && !col.enabled) return false;
            }
            foreach (Component c in go.components)
                if (c is UIToggle toggle) toggle.Click();
            SendMessage(go, "OnClick", null, false);
            return true;
        }
    }
}
