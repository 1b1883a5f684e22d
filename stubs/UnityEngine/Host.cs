// Stand-in for the Unity engine's player loop (a host program, not rebuilt here). Host is the
// host-side part: the example and the tests build a scene, load it, step frames, press keys and
// OnGUI buttons, and read the log. A frame: Time advances 1/60 s; Start, contacts, Update,
// coroutines and Invokes, LateUpdate, OnGUI, then the destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal struct Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public double time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<BoxCollider> colliders = new List<BoxCollider>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Action> nextFrame = new List<Action>();
        static Dictionary<long, BoxCollider[]> contacts = new Dictionary<long, BoxCollider[]>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading = true;
        static string lastLine;
        static int repeats;

        /// <summary>Every distinct log line, a repeated run kept once.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool Echo = true;

        /// <summary>Empties the scene and every engine and SDK state; objects made next are laid out until Load.</summary>
        public static void Reset()
        {
            objects.Clear();
            scripts.Clear();
            colliders.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            nextFrame.Clear();
            contacts.Clear();
            Log.Clear();
            Exceptions.Clear();
            loading = true;
            lastLine = null;
            repeats = 0;
            Time.frame = 0;
            Time.now = 0;
            Input.Reset();
            GUI.Reset();
            PlayerPrefs.DeleteAll();
            Social.Reset();
            Random.InitState(0);
            Application.targetFrameRate = -1;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Handheld.vibrations = 0;
            UnityEngine.Advertisements.Advertisement.Reset();
            ChartboostSDK.Chartboost.Reset();
            Facebook.Unity.FB.Reset();
            Soomla.Store.SoomlaStore.Reset();
        }

        /// <summary>Keeps the object and its children out of the scene: not found, no messages.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.prefab = true;
            objects.Remove(root);
            foreach (Transform child in root.transform)
                MakePrefab(child.gameObject);
            return root;
        }

        /// <summary>Ends the layout: Awake and OnEnable run on the active objects, as when a scene loads.</summary>
        public static void Load()
        {
            loading = false;
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        Wake(c);
        }

        /// <summary>The named scene object, an active one first, else an inactive one.</summary>
        public static GameObject Find(string name)
        {
            return objects.Find(go => go.name == name && go.activeInHierarchy) ?? objects.Find(go => go.name == name);
        }

        public static void Press(KeyCode key)
        {
            Input.pendingDown.Add(key);
            Input.taps.Add(key);
        }

        public static void Hold(KeyCode key)
        {
            Input.pendingDown.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.pendingUp.Add(key);
        }

        /// <summary>GUI.Button with this caption is true on the next frame.</summary>
        public static void PressGui(string caption)
        {
            GUI.pressed = caption;
        }

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void NextFrame(Action action)
        {
            nextFrame.Add(action);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                Step();
        }

        public static void Step()
        {
            Time.frame++;
            // Time advances a fixed 1/60 s each frame, so frame 90 gives Time.now 1.5. Unity's
            // frame time follows the real clock instead.
            Time.now = Time.frame / 60.0;
            Input.BeginFrame();
            Action[] actions = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in actions)
                action();
            // Start comes before the physics step, as in Unity's player loop.
            foreach (MonoBehaviour mb in scripts.ToArray())
                if (!mb.started && Ready(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }
            Contacts();
            // No FixedUpdate is ever sent in this stub, and contacts are checked once per frame.
            // Unity runs FixedUpdate and the physics on their own fixed timestep.
            Broadcast("Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && !co.owner.destroyed && Time.frame >= co.resumeFrame && Time.now + 1e-6 >= co.resumeTime)
                    Advance(co);
            coroutines.RemoveAll(co => co.done || co.owner.destroyed);
            foreach (Invocation inv in invokes.ToArray())
                if (Time.now + 1e-6 >= inv.time)
                {
                    invokes.Remove(inv);
                    if (!inv.owner.destroyed)
                        Call(inv.owner, inv.methodName, null, false);
                }
            Broadcast("LateUpdate");
            // OnGUI is called once per frame here. Unity calls it at least twice a frame, once for
            // layout and once for repaint, and again for each input event.
            Broadcast("OnGUI");
            GUI.pressed = null;
            DestroyQueued();
            Input.EndFrame();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
                if (mb.started && Ready(mb))
                    Call(mb, message, null, false);
        }

        static bool Ready(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && Live(mb.gameObject) && mb.gameObject.activeInHierarchy;
        }

        internal static bool Live(GameObject go)
        {
            return !loading && !go.prefab && !go.destroyed;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
                scripts.Add(mb);
            if (c is BoxCollider box)
                colliders.Add(box);
        }

        /// <summary>Awake once, then OnEnable when enabled.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable", null, false);
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (!Live(go))
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (active)
                    Wake(c);
                else if (c is MonoBehaviour mb)
                {
                    if (mb.enabled)
                        Call(mb, "OnDisable", null, false);
                    foreach (Coroutine co in coroutines)
                        if (co.owner == mb)
                            co.done = true;
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    ActivationChanged(child.gameObject, active);
        }

        /// <summary>Calls a message method of any access; false when the script has none.</summary>
        internal static bool Call(Component c, string methodName, object arg, bool hasArg)
        {
            MethodInfo m = Method(c.GetType(), methodName, hasArg);
            if (m == null)
                return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
                args = new object[] { arg == null || ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, c.GetType().Name + "." + methodName);
            }
            return true;
        }

        internal static MethodInfo Method(Type type, string name, bool hasArg)
        {
            string key = type.FullName + "." + name + hasArg;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (hasArg ? 1 : 0) ? 0 : 1).ToArray();
                    if (all.Length > 0)
                        found = all[0];
                }
                methods[key] = found;
            }
            return found;
        }

        static void Report(Exception e, string where)
        {
            Exceptions.Add(e);
            string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ", " + at + ")");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, co.owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more || co.done)
            {
                co.done = true;
                return;
            }
            // null waits for the next frame; WaitForSeconds also until its time has passed.
            co.resumeFrame = Time.frame + 1;
            // Only WaitForSeconds delays a coroutine beyond one frame. Any other yielded value, a
            // Coroutine included, resumes on the next frame, whereas Unity waits for a yielded
            // Coroutine to finish.
            co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        /// <summary>Enabled boxes on active objects; a pair that starts to overlap sends Enter to both, a trigger pair that parts sends Exit.</summary>
        static void Contacts()
        {
            // Each box's bounds once a frame, sorted along z for a sweep.
            var boxes = colliders.Where(Touchable).Select(b => new { box = b, min = b.Min, max = b.Max }).OrderBy(b => b.min.z).ToArray();
            // Contacts come from box bounds alone, with no Rigidbody needed and no Stay or
            // OnCollisionExit message. Unity sends contact messages only when one of the pair has
            // a Rigidbody, and it also sends the Stay and Exit messages.
            var now = new Dictionary<long, BoxCollider[]>();
            for (int i = 0; i < boxes.Length; i++)
            {
                Vector3 aMin = boxes[i].min, aMax = boxes[i].max;
                for (int j = i + 1; j < boxes.Length && boxes[j].min.z < aMax.z; j++)
                {
                    Vector3 bMin = boxes[j].min, bMax = boxes[j].max;
                    if (aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y)
                    {
                        BoxCollider a = boxes[i].box.id < boxes[j].box.id ? boxes[i].box : boxes[j].box;
                        BoxCollider b = a == boxes[i].box ? boxes[j].box : boxes[i].box;
                        now[((long)a.id << 32) | (uint)b.id] = new[] { a, b };
                    }
                }
            }
            Dictionary<long, BoxCollider[]> before = contacts;
            contacts = now;
            foreach (var pair in now)
                if (!before.ContainsKey(pair.Key))
                    Touch(pair.Value[0], pair.Value[1], pair.Value[0].isTrigger || pair.Value[1].isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
            foreach (var pair in before)
                if (!now.ContainsKey(pair.Key) && (pair.Value[0].isTrigger || pair.Value[1].isTrigger)
                    && pair.Value.All(Touchable))
                    Touch(pair.Value[0], pair.Value[1], "OnTriggerExit");
        }

        static bool Touchable(BoxCollider b)
        {
            return b.enabled && !b.destroyed && Live(b.gameObject) && b.gameObject.activeInHierarchy;
        }

        // Contact messages reach disabled scripts too, as in Unity.
        static void Touch(BoxCollider a, BoxCollider b, string message)
        {
            Send(a.gameObject, message, message == "OnCollisionEnter" ? new Collision(b) : (object)b, true);
            Send(b.gameObject, message, message == "OnCollisionEnter" ? new Collision(a) : (object)a, true);
        }

        /// <summary>Calls the message on every script of the object; false when none has it.</summary>
        internal static bool Send(GameObject go, string message, object arg, bool hasArg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    received |= Call(c, message, arg, hasArg);
            return received;
        }

        static void DestroyQueued()
        {
            // No OnDestroy is ever sent here, and a single destroyed component gets no OnDisable
            // either; only scripts on a destroyed GameObject that was active are disabled. Unity
            // sends OnDisable and then OnDestroy to each destroyed script.
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj.destroyed)
                    continue;
                if (obj is GameObject go)
                {
                    if (go.activeInHierarchy)
                        ActivationChanged(go, false);
                    go.transform.Detach();
                    Remove(go);
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            scripts.RemoveAll(mb => mb.destroyed);
            colliders.RemoveAll(b => b.destroyed);
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform)
                Remove(child.gameObject);
        }

        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            // A List or any other non-array reference in a copied field is shared with the
            // original, not copied. Unity's Instantiate gives the clone its own serialized lists,
            // with references inside the copied object remapped.
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!f.IsDefined(typeof(NonSerializedAttribute)))
                                f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            if (Live(root) && root.activeInHierarchy)
                ActivationChanged(root, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.m_Active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType());
                    Attach(copy, made);
                    map[c] = made;
                }
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // References inside the copied object point at their copies, as Unity's Instantiate does.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy))
                return copy;
            if (value is Object[] array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(Remap(array[i], map), i);
                return result;
            }
            return value;
        }

        /// <summary>Prints a log line; a run of one repeated line is printed once, with its count at the next Flush.</summary>
        internal static void Print(string line)
        {
            if (line == lastLine)
            {
                repeats++;
                return;
            }
            Flush();
            lastLine = line;
            repeats = 1;
            Log.Add(line);
            if (Echo)
                Console.WriteLine(line);
        }

        public static void Flush()
        {
            if (repeats > 1 && Echo)
                Console.WriteLine("  (the line above " + repeats + " times)");
            repeats = 0;
            lastLine = null;
        }
    }
}
