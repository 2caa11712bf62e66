// Stand-in for the Unity engine, not the engine: only the members that the scripts and their host
// call, with no physics or rendering. The host sets a level up, sends the messages and sets the frame time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine types the scripts use; every new GameObject joins one static list
    /// searched by tag.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            var distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + new Vector3(dx / distance * maxDistanceDelta, dy / distance * maxDistanceDelta,
                dz / distance * maxDistanceDelta);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public static class Random
    {
        /// <summary>
        /// Never returns the maximum, since NextSingle stays below one; Unity's float Range can
        /// return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + System.Random.Shared.NextSingle() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class GameObject
    {
        static readonly List<GameObject> scene = new List<GameObject>();

        readonly List<Component> components = new List<Component>();

        public string name;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, private ones too, on each script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which clones all components and appends (Clone) to the name, this
            // keeps only the name, tag and given pose.
            var clone = new GameObject(original.name) { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    // Made by the host for the other body of a collision.
    public class Collision
    {
        public Collision(GameObject other)
        {
            transform = other.transform;
        }

        public Transform transform { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        static Scene activeScene;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Only records the index; Unity would also unload the old scene's objects, which stay
            // listed here.
            activeScene = new Scene(sceneBuildIndex);
        }

        public static Scene GetActiveScene() => activeScene;
    }
}
