// Plain stand-in for the Unity engine: objects, components (Awake runs on AddComponent), scriptable objects and text asset bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString()
        {
            return $"{name} ({GetType().FullName})";
        }
    }

    public class Component : Object
    {
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Sprite : Object
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public GameObject()
        {
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            components.Add(component);
            componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class AssetBundle : Object
    {
        private readonly Dictionary<string, string> contents = new Dictionary<string, string>();
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Reads the stream as text, one asset per line: a name, then optionally the full name of a
        /// component type. Lines that are blank or start with # are skipped. Unity reads binary
        /// bundle data instead.
        /// </summary>
        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 0 && !parts[0].StartsWith("#"))
                    {
                        bundle.contents[parts[0]] = parts.Length > 1 ? parts[1] : null;
                    }
                }
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object, new()
        {
            if (!loaded.TryGetValue(name, out Object asset))
            {
                if (!contents.TryGetValue(name, out string componentName))
                {
                    return null;
                }
                asset = new T { name = name };
                if (componentName != null)
                {
                    ((GameObject)asset).AddComponent(typeof(AssetBundle).Assembly.GetType(componentName, true));
                }
                loaded[name] = asset;
            }
            return (T)asset;
        }
    }
}
