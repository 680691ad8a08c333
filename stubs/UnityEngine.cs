// A stand-in for Unity: only the members that the scripts and the example call, doing plainly what they need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public class GameObject
{
    internal static readonly List<GameObject> scene = new();
    readonly List<Component> components = new();
    public string name;
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        AddComponent<Transform>();
    }

    /// <summary>
    /// Only the object's own flag is checked; Unity's Find also skips objects under an inactive
    /// parent.
    /// </summary>
    public static GameObject Find(string name) => scene.FirstOrDefault(go => go.activeSelf && go.name == name);

    public void SetActive(bool value) => activeSelf = value;

    // A Transform added (a RectTransform) takes the old one's place.
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        if (component is Transform t)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToList())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Transform parent;
    /// <summary>
    /// A plain field: it never follows the parent, while Unity's position is in world space and
    /// moves with the parent.
    /// </summary>
    public Vector3 position;
    public Quaternion localRotation;

    internal IEnumerable<Transform> children => GameObject.scene.Select(go => go.transform).Where(t => t.parent == this);
    /// <summary>
    /// Only the local yaw counts here; Unity's forward and right use the full world rotation.
    /// </summary>
    float yaw => localRotation.eulerAngles.y * MathF.PI / 180f;
    public Vector3 forward => new Vector3(MathF.Sin(yaw), 0, MathF.Cos(yaw));
    public Vector3 right => new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
    public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
    public void Rotate(Vector3 eulers) => localRotation.eulerAngles += eulers;
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition;
}

public class Collider : Component
{
}

// Moves over a flat floor at y = 0.
public class CharacterController : Collider
{
    public bool isGrounded { get; private set; }

    public void Move(Vector3 motion)
    {
        var p = transform.position + motion;
        isGrounded = p.y <= 0;
        transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
    }
}

public class Animator : Component
{
    readonly Dictionary<string, bool> flags = new();
    public void SetBool(string name, bool value) => flags[name] = value;
    public bool GetBool(string name) => flags.GetValueOrDefault(name);
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Canvas : Component
{
    public float scaleFactor = 1f;
}

public class CanvasGroup : Component
{
    public float alpha = 1f;
    public bool blocksRaycasts = true;
}

public enum KeyCode
{
    Escape,
    LeftShift
}

// The host sets, for each frame, the keys, button names and mouse buttons down, and (axis, value) pairs.
public static class Input
{
    public static readonly HashSet<object> down = new();
    public static bool GetKey(KeyCode key) => down.Contains(key);
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static bool GetMouseButtonDown(int button) => down.Contains(button);
    public static float GetAxis(string axisName) => down.OfType<(string axis, float value)>().FirstOrDefault(a => a.axis == axisName).value;
    /// <summary>
    /// Both give the raw value; Unity's GetAxis smooths keyboard and joystick input.
    /// </summary>
    public static float GetAxisRaw(string axisName) => GetAxis(axisName);
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Time
{
    /// <summary>
    /// Fixed here; Unity's deltaTime changes from frame to frame.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Kept as its Euler angles, in degrees.
public struct Quaternion
{
    /// <summary>
    /// Angles are kept as set, so a pitch of -70 reads -70; Unity's eulerAngles would give 290.
    /// </summary>
    public Vector3 eulerAngles;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public struct Color32(byte r, byte g, byte b, byte a)
{
    public byte r = r, g = g, b = b, a = a;
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}
