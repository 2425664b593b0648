// Stand-in for the Unity engine, which cannot run here: only what the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject();
        copy.transform.SetParent(parent);
        // Unlike Unity, only the root's components are copied, shallowly; children are not cloned.
        foreach (Component component in original.components) copy.Attach((Component)component.MemberwiseClone());
        return copy;
    }

    /// <summary>
    /// Unity destroys the object, but this stub only detaches it from its parent and leaves it
    /// alive.
    /// </summary>
    public static void Destroy(GameObject obj) => obj.transform.SetParent(null);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
    public Transform transform;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject() => transform = new Transform { gameObject = this };

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        // Unity runs Awake and defers Start until before the first Update; this stub never calls
        // Awake and runs Start at once.
        if (activeSelf) component.Call("OnEnable");
        if (activeSelf) component.Call("Start");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        components.ForEach(c => c.Call(value ? "OnEnable" : "OnDisable"));
    }
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = Vector3.one;
    Transform parent;
    List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        parent?.children.Add(this);
    }

    public void SetAsFirstSibling()
    {
        parent.children.Remove(this);
        parent.children.Insert(0, this);
    }

    public void SetAsLastSibling() => SetParent(parent);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    /// <summary>
    /// Unlike Unity, values live only in memory and Save does nothing.
    /// </summary>
    public static void Save() { }
}

public enum KeyCode { Escape }

public static class Input
{
    static KeyCode? down;
    public static bool GetKeyDown(KeyCode key) => down == key;

    public static void Press(KeyCode key, GameObject obj)
    {
        down = key;
        if (obj.activeSelf) obj.components.ForEach(c => c.Call("Update"));
        down = null;
    }
}

public static class Resources
{
    public static T Load<T>(string path) where T : Object, new()
    {
        string file = Directory.GetFiles(AppContext.BaseDirectory + "src/Resources", path + ".*").FirstOrDefault();
        if (file == null) return null;
        T asset = new() { name = path };
        if (asset is TextAsset text) text.text = File.ReadAllText(file);
        return asset;
    }
}

public class TextAsset : Object { public string text; }

public class Sprite : Object { }

public class AudioClip : Object { }

public class AudioSource
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("(sound) " + clip.name);
}
