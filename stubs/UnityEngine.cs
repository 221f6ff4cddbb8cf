// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts call,
// and the few that the host (the example or a test) uses to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        internal bool awake;

        /// <summary>
        /// Runs the routine on a background task, waiting out each WaitForSeconds it yields.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Task.Run(async () =>
            {
                while (routine.MoveNext())
                    if (routine.Current is WaitForSeconds wait)
                        await Task.Delay(TimeSpan.FromSeconds(wait.seconds));
            });
        }
    }

    /// <summary>
    /// Starts inactive, so that its components' fields can be set first, as a scene sets them.
    /// </summary>
    public class GameObject
    {
        public bool activeSelf;
        List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Activating calls Awake on each component the first time, then OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            if (!value)
                return;
            foreach (MonoBehaviour component in components)
            {
                if (!component.awake)
                {
                    component.awake = true;
                    Call(component, "Awake");
                }
                Call(component, "OnEnable");
            }
        }

        /// <summary>
        /// Calls the named method on each component that has it; the host calls Update this way.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components)
                Call(component, methodName);
        }

        static void Call(MonoBehaviour component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(component, null);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Set by the host; starts reachable.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
