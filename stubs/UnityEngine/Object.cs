// Stand-in for Unity's engine (UnityEngine): a plain replacement that runs the scripts as Unity's
// player does, with only the members that src/, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Clones a GameObject with a copy of each of its components, at the root.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The original must be a GameObject here, and only its own components are copied, not
            // its children. Unity's Instantiate also accepts a component and copies the whole
            // hierarchy.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)");
            copy.active = false;
            foreach (var component in source.components)
                if (!(component is Transform)) copy.Attach(component.Clone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once and needs a GameObject. Unity defers destruction to
            // the end of the frame and can also destroy a single component.
            var go = (GameObject)obj;
            if (!go) return;
            foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.active = false;
            PlayerLoop.Sync(go);
            go.destroyed = true;
            foreach (var component in go.components) component.destroyed = true;
            if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
            PlayerLoop.objects.Remove(go);
            PlayerLoop.coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
        }

        /// <summary>
        /// Keeps the object's root, and everything under it, over level loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            var root = (obj as GameObject ?? ((Component)obj).gameObject).transform;
            while (root.parent) root = root.parent;
            root.gameObject.kept = true;
        }

        public static Object[] FindObjectsOfType(System.Type type)
        {
            var found = new List<Component>();
            foreach (var go in PlayerLoop.objects)
                if (go.activeInHierarchy) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
            var array = (Object[])System.Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array[i] = found[i];
            return array;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            PlayerLoop.Sync(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            PlayerLoop.Sync(this);
            return component;
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default(T);
        }

        public void SendMessage(string method, object value = null)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var component in components.ToArray())
                    received |= component is MonoBehaviour && component.Call(method, value);
            // A missing receiver is only printed as a plain line here, where Unity logs an error.
            if (!received) Debug.Log("SendMessage " + method + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.Find(go => go.name == name && go.activeInHierarchy);
        }
    }
}
