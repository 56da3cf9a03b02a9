// Stand-in for the Unity engine, which cannot run here: only the types and members that the game's
// scripts (src/) and the example call. The host (example/) creates the objects and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Only sets the flag. Unity's SetActive also calls OnEnable or OnDisable on the object's
        /// scripts, which this does not.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public IEnumerable<T> GetComponents<T>() => components.OfType<T>();

        // Calls the method, public or not, on each script of the object; true when one had it.
        public bool SendMessage(string methodName)
        {
            // Unity's SendMessage returns void and by default logs an error when no script has the
            // method. Here a miss is silent and shows only in the result.
            var received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(script, null);
                    received = true;
                }
            }
            return received;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var yaw = Math.Atan2(d.x, d.z) / 2;
            var pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
            rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        public bool isPlaying => playing && enabled;

        public void Play() => playing = enabled;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        // The behaviours of the state that each bool leads to.
        public readonly Dictionary<string, List<StateMachineBehaviour>> states = new Dictionary<string, List<StateMachineBehaviour>>();
        public IEnumerable<string> parameters => bools.Keys;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        public void SetBool(string name, bool value)
        {
            var changed = GetBool(name) != value;
            bools[name] = value;
            if (!changed)
            {
                return;
            }
            // The state behaviours run at once, inside SetBool. In Unity they run when the
            // animator next updates, and setting a bool the controller does not define only logs a
            // warning.
            foreach (var behaviour in states.GetValueOrDefault(name) ?? new List<StateMachineBehaviour>())
            {
                if (value)
                {
                    behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
                }
                else
                {
                    behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
                }
            }
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        /// <summary>
        /// This is a plain field that the host sets, whereas in Unity deltaTime is read-only.
        /// </summary>
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
