// Stand-in for Unity's player loop (not a Unity type): it keeps the scene, makes copies of objects,
// and runs the frames: Awake and OnEnable on activation, Start before the first Update, Update,
// FixedUpdate, the animators' clip events, Invoke, delayed Destroy and OnDestroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 30, FixedTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
        static readonly List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>>();
        internal static bool loaded;
        static float fixedTimer;
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        /// <summary>What the scripts threw, as Unity's console would show it.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Drops the scene and reloads the saved preferences, for a new scene to be built.</summary>
        public static void Clear()
        {
            foreach (GameObject go in roots.SelectMany(go => Tree(go)).ToList()) go.destroyed = true;
            roots.Clear();
            invokes.Clear();
            destroys.Clear();
            errors.Clear();
            loaded = false;
            Time.time = 0;
            fixedTimer = 0;
            PlayerPrefs.Load();
        }

        /// <summary>Ends the scene's loading: Awake and OnEnable for every active object.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in roots.ToList()) if (go.activeInHierarchy) Activate(go);
        }

        /// <summary>The object and its descendants; with activeOnly, the inactive and destroyed ones are left out with theirs.</summary>
        internal static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly = false)
        {
            if (activeOnly && (!go.activeSelf || go.destroyed)) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject d in Tree(child.gameObject, activeOnly)) yield return d;
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(go => Tree(go, true));
        }

        /// <summary>Awake and OnEnable for an object that has just become active in the hierarchy, and its active descendants.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (GameObject d in Tree(go, true).ToList())
            {
                bool awake = d.awoken;
                d.awoken = true;
                foreach (Behaviour b in d.components.OfType<Behaviour>().ToList())
                {
                    if (!awake) Call(b, "Awake");
                    if (b.enabled) Call(b, "OnEnable");
                }
            }
        }

        /// <summary>Calls a script's method by name, as Unity's messages do; what it throws is logged.</summary>
        public static void Call(Component c, string method)
        {
            var key = new KeyValuePair<Type, string>(c.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Key.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void ScheduleDestroy(GameObject go, float t)
        {
            destroys.Add(new KeyValuePair<float, GameObject>(Time.time + t, go));
        }

        /// <summary>Copies an object with its children and components; references inside it point into the copy.</summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (position.HasValue)
            {
                Vector3 offset = position.Value - original.transform.position;
                foreach (GameObject go in Tree(copy)) go.transform.position = go.transform.position + offset;
            }
            copy.transform.parent = parent;
            if (loaded && copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            if (!original.activeSelf) copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, and lists or other class instances stay shared with
            // the original, unlike Unity, which also copies serialized private fields and gives
            // the copy its own serialized lists.
            foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object value = f.GetValue(from);
                if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                else if (value is Array a)
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                    value = copy;
                }
                f.SetValue(to, value);
            }
        }

        /// <summary>Runs one frame of the time given.</summary>
        public static void Frame(float deltaTime = FrameTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<Behaviour> active = ActiveObjects().SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
            foreach (Behaviour b in active.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Fixed steps are not capped here as Unity's maximum allowed timestep caps them, so
            // one long frame runs every step it covers.
            for (fixedTimer += deltaTime; fixedTimer >= FixedTime; fixedTimer -= FixedTime)
            {
                foreach (Behaviour b in active.Where(Runs)) Call(b, "FixedUpdate");
                foreach (Rigidbody2D body in active.OfType<Rigidbody2D>().Where(Runs))
                    body.transform.position = body.transform.position + (Vector3)(body.velocity * FixedTime);
            }
            foreach (Behaviour b in active.Where(Runs)) Call(b, "Update");
            foreach (Animator animator in active.OfType<Animator>().Where(Runs)) animator.Advance(deltaTime);
            foreach (var invoke in invokes.Where(i => i.Key <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                invoke.Value();
            }
            foreach (var due in destroys.Where(d => d.Key <= Time.time).ToList())
            {
                destroys.Remove(due);
                if (due.Value.destroyed) continue;
                // OnDestroy runs here on every behaviour, even on objects that were never active,
                // unlike Unity, which calls it only on objects that were once active.
                foreach (GameObject go in Tree(due.Value).ToList())
                {
                    foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Call(b, "OnDestroy");
                    go.destroyed = true;
                }
                due.Value.transform.parent = null;
                roots.Remove(due.Value);
            }
            // Prefs are written at the end of every frame that changed them, unlike Unity, which
            // writes them on quit or on PlayerPrefs.Save.
            PlayerPrefs.Save();
        }

        static bool Runs(Behaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }
    }
}
