// A plain stand-in for the Unity engine, which can't be had here.
namespace UnityEngine.Events
{
    public class UnityEvent
    {
        /// <summary>
        /// Nothing in src/ adds a listener, so there is none to call.
        /// </summary>
        public void Invoke()
        {
        }
    }

    public class UnityEvent<T0>
    {
    }
}
