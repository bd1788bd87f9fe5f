// Stand-in for the Unity engine, a host program that is not rebuilt here. It holds the members
// that the scripts in src/ call, doing for them what the engine does, and a host side (Engine)
// with which the example and the tests build scenes, run frames and forward clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Object
    {
        /// <summary>
        /// Copies the object and its components into the scene; a field of the copy that pointed
        /// at the original or one of its components points at the copy's. Awake runs on the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            var map = new Dictionary<object, object> { [original] = copy };
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                map[component] = clone;
                copy.components.Add(clone);
            }
            foreach (var clone in copy.components)
            {
                for (var type = clone.GetType(); type != null; type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is object value && map.TryGetValue(value, out var target))
                        {
                            field.SetValue(clone, target);
                        }
                    }
                }
            }
            copy.transform.position = position;
            foreach (var behaviour in copy.components.OfType<MonoBehaviour>())
            {
                behaviour.started = false;
                Engine.Call(behaviour, "Awake");
            }
            return copy;
        }

        /// <summary>Removes the object from the scene at the end of the frame, t seconds of game time from now.</summary>
        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.doomed.Add((obj, Engine.time + t));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();

        /// <summary>Makes an object in the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject gameObject => this;

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (Engine.objects.Contains(this))
            {
                Engine.Call(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the method of that name on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public Vector3 right => new Vector3(1f, 0f);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Behaviour
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest active object with an enabled collider, on a layer in the mask, whose
        /// position lies on the ray within the distance; colliders are one unit across.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            var length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            foreach (var o in Engine.objects)
            {
                var collider = o.components.OfType<Collider2D>().FirstOrDefault(c => c.enabled);
                if (collider == null || !o.activeInHierarchy || (layerMask & 1 << o.layer) == 0)
                {
                    continue;
                }
                float dx = o.transform.position.x - origin.x, dy = o.transform.position.y - origin.y;
                var along = (dx * direction.x + dy * direction.y) / length;
                var across = Math.Abs(dx * direction.y - dy * direction.x) / length;
                if (along >= 0f && along <= distance && across <= 0.5f)
                {
                    distance = along;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Leaves out max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>Includes both ends.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(1000001) / 1000000f;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeSinceLevelLoad;
    }

    public static class Application
    {
        /// <summary>The folder for saves: the current folder unless the host sets it.</summary>
        public static string persistentDataPath = ".";

        /// <summary>Records the level asked for, for the host to build, and starts the level's time anew.</summary>
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
            Time.timeSinceLevelLoad = 0f;
        }

        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
    }

    /// <summary>The host side: the scene's objects, frames and clicks.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The level that Application.LoadLevel asked for, until the host builds it.</summary>
        public static int? levelToLoad;
        internal static float time;
        internal static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>An object kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Empties the scene, for the host to build the next one.</summary>
        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            levelToLoad = null;
            Time.timeSinceLevelLoad = 0f;
        }

        /// <summary>
        /// Start once before a behaviour's first Update, then Update and FixedUpdate of every enabled
        /// behaviour on an active object; bodies move by their velocity; due removals happen.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            time += deltaTime;
            var live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().Where(b => b.enabled)).ToList();
            foreach (var behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            live.ForEach(b => Call(b, "Update"));
            live.ForEach(b => Call(b, "FixedUpdate"));
            foreach (var o in objects.Where(o => o.activeInHierarchy))
            {
                var body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    o.transform.position.x += body.velocity.x * deltaTime;
                    o.transform.position.y += body.velocity.y * deltaTime;
                }
            }
            objects.RemoveAll(o => doomed.Any(d => d.obj == o && d.at <= time));
            doomed.RemoveAll(d => d.at <= time);
        }

        /// <summary>OnMouseDown reaches the object only while it is active and has an enabled collider.</summary>
        public static void Click(GameObject o)
        {
            if (o.activeInHierarchy && o.components.OfType<Collider2D>().Any(c => c.enabled))
            {
                o.SendMessage("OnMouseDown");
            }
        }

        internal static void Call(Component target, string name, object value = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Only so that `using UnityEngine.UI;` compiles: the scripts use nothing of it.</summary>
    internal class Placeholder
    {
    }
}
