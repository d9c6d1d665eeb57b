// A plain stand-in for the Unity engine, which can't be had here: objects, components and
// transforms, with only the members that src/ calls and those the host (World) builds a scene with.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Puts a copy of the object, its children and their components into the scene. References
        /// a behaviour holds to anything inside the original point at the copy's own part.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(copies);
            foreach (Object part in copies.Values)
            {
                if (!(part is MonoBehaviour behaviour))
                    continue;
                for (System.Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(behaviour) is Object value && copies.TryGetValue(value, out Object own))
                            field.SetValue(behaviour, own);
                    }
                }
            }
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// The object and its children are no longer found or run.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    /// <summary>
    /// World.Step calls a behaviour's Awake, Start, FixedUpdate, Update and collision messages by
    /// name, as the engine does.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        /// <summary>
        /// Host side: a prefab and its children stay out of the scene; Instantiate copies them in.
        /// </summary>
        public bool prefab;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            World.objects.Add(this);
        }

        public Transform transform { get; }

        internal bool inScene
        {
            get { return !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.inScene); }
        }

        /// <summary>
        /// The first component of type T, or null when the object has none.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return World.objects.Find(o => o.inScene && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return World.objects.Find(o => o.inScene && o.tag == tag);
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                Component own = component.Clone();
                own.gameObject = copy;
                copy.components.Add(own);
                copies[component] = own;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copies).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A child's position follows its parent's; scale and rotation are not passed on.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }
    }
}
