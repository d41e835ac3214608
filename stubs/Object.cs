// A stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// and the example's engine part call. The scene is a plain list of game objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// The rotation argument is ignored, unlike Unity, which gives the clone that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }

        /// <summary>
        /// Only a GameObject is handled, and it leaves the scene at once; a component passed in is
        /// ignored, unlike Unity, which destroys that component too and does all destruction after
        /// the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                GameObject.scene.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public Transform transform { get; } = new Transform();

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Transform
    {
        public Vector3 position;

        /// <summary>The angles about x, y and z, in degrees, that Rotate adds to.</summary>
        public Vector3 eulerAngles;

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            // The scaled axis is just added to the stored angles and relativeTo is ignored, unlike
            // Unity, which composes the rotation in world or local space.
            eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new Vector3(1, 0, 0);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum Space { World }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public class Material : Object { }

    public class Mesh : Object { }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    /// <summary>The stand-in's loudspeaker: each call writes one line naming what it does and the clip.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume;
        public bool loop;

        public void Play() => Console.WriteLine("[audio] Play " + clip?.name);

        public void Stop() => Console.WriteLine("[audio] Stop " + clip?.name);

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("[audio] PlayOneShot " + oneShot.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Application
    {
        public static void Quit() => Environment.Exit(0);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenu : Attribute
    {
        public string menuName { get; set; }
    }
}
