// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform, with the lifetime rules that the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive { get { return !destroyed; } }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && o.Alive;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)PlayerLoop.Clone(AsGameObject(original), null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)PlayerLoop.Clone(AsGameObject(original), null, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored in this stub, unlike Unity, which gives the copy that
            // rotation.
            return (T)(Object)PlayerLoop.Clone(AsGameObject(original), position, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)(Object)PlayerLoop.Clone(AsGameObject(original), position, parent);
        }

        static GameObject AsGameObject(Object original)
        {
            // Only a GameObject can be copied here and a component throws, unlike Unity, which
            // copies the component's object and returns the copied component.
            return original as GameObject ?? throw new ArgumentException("The object to instantiate is null or not a GameObject.");
        }

        /// <summary>Removes the object at the end of this frame, or after the delay given.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Destroying a component destroys its whole object in this stub, unlike Unity, which
            // removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go) PlayerLoop.ScheduleDestroy(go, t);
        }

        public static void DestroyObject(Object obj, float t = 0)
        {
            Destroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.ActiveObjects().Select(go => go.GetComponent<T>()).FirstOrDefault(c => c);
        }
    }

    public class GameObject : Object
    {
        string objectName;
        internal bool awoken;
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            objectName = name;
            transform = new RectTransform();
            Attach(transform);
            PlayerLoop.roots.Add(this);
        }

        public override string name { get { return objectName; } set { objectName = value; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            Attach(c);
            // On an object already awoken, the new component gets no Awake, and every enabled
            // behaviour of the object and its active descendants gets OnEnable again, unlike
            // Unity, which calls both only on the new component.
            if (PlayerLoop.loaded && activeInHierarchy) PlayerLoop.Activate(this);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Deactivating calls no OnDisable in this stub, unlike Unity.
            if (value && PlayerLoop.loaded && activeInHierarchy) PlayerLoop.Activate(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeSelf) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Calls the named method on every script of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) PlayerLoop.Call(b, methodName);
        }

        /// <summary>The first active object of this name.</summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.ActiveObjects().Where(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Alive { get { return !destroyed && gameObject != null && gameObject.Alive; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it calls neither OnEnable nor OnDisable, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method of this script after the delay given.</summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () =>
            {
                if (this) PlayerLoop.Call(this, methodName);
            }));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// This is a plain field, so moving a parent leaves its children where they are, unlike
        /// Unity, where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else PlayerLoop.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else PlayerLoop.roots.Add(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The direct child of this name, active or not.</summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
