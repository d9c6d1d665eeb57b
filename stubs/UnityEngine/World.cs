// A plain stand-in for the Unity engine, which can't be had here: the engine's own part, which
// the example and the tests use to run src/ as the engine would. The scene is one static world.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// A fresh, empty scene, with no input held.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            Physics2D.contacts.Clear();
            Input.Clear();
        }

        /// <summary>
        /// One frame: Awake then Start once for each new behaviour, then FixedUpdate, a physics
        /// step with its collision messages, then Update. A button pressed lasts one frame.
        /// </summary>
        public static void Step()
        {
            List<MonoBehaviour> behaviours = InScene<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "FixedUpdate");
            Physics2D.Step();
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");
            Input.pressed.Clear();
        }

        /// <summary>
        /// Sets a field by name, private ones too, as the scene loader fills [SerializeField]s.
        /// </summary>
        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        internal static List<T> InScene<T>()
        {
            var found = new List<T>();
            foreach (GameObject o in objects)
            {
                if (!o.inScene)
                    continue;
                foreach (Component component in o.components)
                {
                    if (component is T t)
                        found.Add(t);
                }
            }
            return found;
        }

        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.FindAll(c => c is MonoBehaviour))
                Call(behaviour, message, argument);
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            if (!behaviour.gameObject.inScene)
                return;
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
