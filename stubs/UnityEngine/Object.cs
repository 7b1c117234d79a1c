// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. There are no scene files: GetComponent<T>() returns the object's T and, where the
// object has none, adds one, and Transform.GetChild(i) adds blank children up to i where the
// object has fewer. That stands in for the components and children the scene would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>As in Unity, an object taken out of the scene compares equal to null.</summary>
        internal virtual bool Alive => true;

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null) return !b.Alive;
            if (b is null) return !a.Alive;
            return false;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here, because a component throws on this cast. Unity
            // instead clones the component's object and returns the matching component.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = source.CloneTree(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>Takes the object out of the scene, with its children.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, because a component throws on this cast,
            // unlike Unity, which removes just that component. The object also leaves its parent
            // at once, where Unity waits until the frame's update ends.
            GameObject g = (GameObject)obj;
            g.transform.SetParent(null);
            Host.Remove(g);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Host.objects)
                foreach (Component c in g.components)
                    if (c is T t && g.activeInHierarchy) return t;
            return null;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab, destroyed;
        internal override bool Alive => !destroyed;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, unlike Unity, where a new GameObject gets a
            // plain Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return (T)(object)AddComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>An active object of the loaded scene with that name, else null.</summary>
        public static GameObject Find(string name)
        {
            // Matches whole names only, unlike Unity, which also accepts a slash-separated
            // hierarchy path.
            foreach (GameObject g in Host.objects)
                if (g.name == name && !g.prefab && g.activeInHierarchy) return g;
            return null;
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active, prefab = false };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                Component k = c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.CloneTree(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal override bool Alive => gameObject != null && gameObject.Alive;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
        public override string ToString() => gameObject?.name;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Host.StopCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static Action<string> Sink = s => Console.WriteLine(s);
        public static void Log(object message) => Sink?.Invoke(message?.ToString());
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Quaternion rot = Quaternion.identity;

        public Transform parent { get; private set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            // World position ignores the parent's rotation and scale here, unlike Unity, which
            // applies both. The rotation below is likewise not combined with the parent's.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }
        public Quaternion rotation { get => rot; set => rot = value; }
        public int childCount => children.Count;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rot = rot * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index)
        {
            while (children.Count <= index)
            {
                GameObject blank = new GameObject("Child" + children.Count);
                blank.transform.SetParent(this);
                if (gameObject.prefab) Host.MakePrefab(blank);
            }
            return children[index];
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
