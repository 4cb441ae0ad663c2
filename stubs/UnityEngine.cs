// Stand-in for UnityEngine: no rendering, camera or scene; only the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    // A deep clone: components are bound to the clone, children cloned in turn.
    public static GameObject Instantiate(GameObject original)
    {
        // The clone keeps the original name, unlike Unity, which appends (Clone) to it.
        GameObject clone = new GameObject(original.name);
        foreach (Component component in original.components)
            clone.components.Add(component.CloneTo(clone));
        foreach (Transform child in original.transform.children)
            Instantiate(child.gameObject).transform.parent = clone.transform;
        return clone;
    }

    /// <summary>
    /// Only detaches the object from its parent, unlike Unity, which destroys it.
    /// </summary>
    public static void Destroy(GameObject obj) => obj.transform.parent = null;

    /// <summary>
    /// True for any non-null reference; Unity also gives false for destroyed objects.
    /// </summary>
    public static implicit operator bool(Object obj) => obj != null;
}

public class GameObject : Object
{
    public string name;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>() =>
        components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CloneTo(GameObject clone)
    {
        Component component = (Component)MemberwiseClone();
        component.gameObject = clone;
        return component;
    }
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    internal List<Transform> children = new();
    Transform m_Parent;

    public Transform parent
    {
        get => m_Parent;
        set
        {
            m_Parent?.children.Remove(this);
            m_Parent = value;
            value?.children.Add(this);
        }
    }

    public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
}

public class Animator : Component
{
    public string state;

    public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
