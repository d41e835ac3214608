// A stand-in for the Unity engine, not the engine: the frame that the host runs, and the keys
// and time that the scripts read in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        /// <summary>For the host: the key is down in the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void Release() => pressed.Clear();
    }

    /// <summary>For the host: the scene and its frames.</summary>
    public static class Frame
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Empties the scene, before a new one is loaded.</summary>
        public static void Unload()
        {
            GameObject.scene.Clear();
            Input.Release();
        }

        /// <summary>
        /// Calls Start once and then Update on each MonoBehaviour of the scene's active objects,
        /// then forgets the keys pressed. A script's exception is logged and the frame goes on.
        /// </summary>
        public static void Run(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            Input.Release();
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            try
            {
                behaviour.GetType().GetMethod(method, AnyInstance, Type.EmptyTypes)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}
