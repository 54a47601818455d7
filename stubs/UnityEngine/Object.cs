// Stand-in for the game engine (not the engine itself): objects, components and the hierarchy,
// with only the members that the game's scripts and the host call. No rendering, no physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) =>
            IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be copied here; a component fails the cast, where Unity would copy
        /// its GameObject and return the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, null);

        /// <summary>
        /// The rotation is ignored, unlike Unity, which applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, position);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null)) Engine.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is Component c ? c.transform : ((GameObject)obj).transform;
            while (!(t.parent is null)) t = t.parent;
            t.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (Component c in go.components)
                    if (c is T t) return t;
            }
            return null;
        }

        internal Object CloneShallow() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live, persistent;
        RectTransform rect;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>A copy is made without a transform: it takes the copied one.</summary>
        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            activeSelf = true;
            Engine.Register(this);
            // Every object gets a RectTransform, where Unity gives a new GameObject a plain
            // Transform.
            if (withTransform) rect = AddComponent<RectTransform>();
        }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy =>
            live && !destroyed && activeSelf && (rect.parent is null || rect.parent.gameObject.activeInHierarchy);

        public GameObject gameObject => this;

        public Transform transform => rect;

        internal void SetTransform(RectTransform t) => rect = t;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.building) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Engine.building) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public T GetComponent<T>() => go.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledNow, started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>
        /// Matches the routine on any owner, where Unity stops it only among this behaviour's
        /// coroutines.
        /// </summary>
        public void StopCoroutine(System.Collections.IEnumerator routine) =>
            Engine.coroutines.RemoveAll(c => c.routine == routine);

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 euler;

        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Looks only at direct children by exact name; Unity also takes a slash-separated path to
        /// deeper children.
        /// </summary>
        public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);

        public void Rotate(float x, float y, float z) => euler = new Vector3(euler.x + x, euler.y + y, euler.z + z);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
