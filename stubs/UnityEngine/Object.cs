// Stand-in for the Unity engine's object model (not the engine itself): objects, components and
// the transform hierarchy. Engine runs their lifecycle.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original); }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj) { Engine.Keep(obj); }
        public static T FindObjectOfType<T>() where T : Object { return Engine.Find<T>(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, prefab, kept;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Engine.Attach(this, transform);
        }

        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>Reads as activeInHierarchy, writes as SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            self = value;
            if (value) Engine.AwakeTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Engine.Attach(this, c);
            if (activeInHierarchy) Engine.AwakeTree(this);
            return c;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Live().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal bool awoken, started;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its end at once; what it yields has already finished.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    /// <summary>
    /// Positions are world positions: moving a parent leaves its children where they are. The
    /// parent holds its children for activeness and order.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            Link(p);
            Engine.AwakeTree(gameObject);
        }

        internal void Link(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
        }
    }
}
