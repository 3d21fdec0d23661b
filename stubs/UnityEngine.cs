// Stand-in for the Unity engine: objects kept in memory, nothing drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name = "";

    public static GameObject Instantiate(GameObject original, Transform? parent, bool worldPositionStays)
    {
        // Here the clone keeps the original's name, whereas Unity appends (Clone) to the root
        // object's name.
        var go = (GameObject)original.MemberwiseClone();
        go.components = original.components.ConvertAll(c => (Component)c.MemberwiseClone());
        go.components.ForEach(c => c.gameObject = go);
        go.transform.children = new();
        go.transform.SetParent(parent, worldPositionStays);
        original.transform.children.ForEach(c => Instantiate(c.gameObject, go.transform, false));
        return go;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<RectTransform>(); }
    public RectTransform transform => (RectTransform)components[0];
    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject = null!;
    public Transform transform => gameObject.transform;
    public T? GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// The includeInactive argument is ignored here, and inactive objects are always searched;
    /// Unity searches them only when it is true.
    /// </summary>
    public T? GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>().FirstOrDefault();
    public List<T> GetComponentsInChildren<T>() =>
        [.. gameObject.components.OfType<T>(), .. transform.children.SelectMany(c => c.GetComponentsInChildren<T>())];
}

public class Transform : Component
{
    internal List<Transform> children = new();
    private Transform? _parent;
    public void SetParent(Transform? parent, bool worldPositionStays) { _parent?.children.Remove(this); (_parent = parent)?.children.Add(this); }
    public Transform? Find(string path) => path.Split('/').Aggregate((Transform?)this, (t, n) => t?.children.Find(c => c.gameObject.name == n));
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition, sizeDelta;
    /// <summary>
    /// Here rect comes from sizeDelta alone, whereas in Unity it also depends on the anchors.
    /// </summary>
    public Rect rect => new(sizeDelta.x, sizeDelta.y);
}

public record struct Rect(float width, float height);
public record struct Color(float r, float g, float b, float a);
public record struct Vector2(float x, float y) { public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y); }
public class Sprite : Object;

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    public static float Max(float a, float b) => System.Math.Max(a, b);
}
