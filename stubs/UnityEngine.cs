// Stand-in for the Unity engine: the members that the game's scripts and its host call, and a frame
// loop that runs them. No rendering, no window; colliders are boxes and bodies only move.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude == 0f ? this : new Vector2(x / magnitude, y / magnitude);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
}

public struct Vector3
{
    public float x, y;
    public Vector3(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
}

public struct Quaternion
{
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
}

public class GameObject
{
    public string tag;
    public Transform transform = new Transform();
    public bool activeSelf = true, destroyed;
    public List<Component> components = new List<Component>();

    // A prefab is not in the scene; Instantiate puts copies of it there.
    public GameObject(string tag, bool prefab = false)
    {
        this.tag = tag;
        if (!prefab)
            Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    // Calls the method on each behaviour that has it, after Start if that has not run yet.
    public void SendMessage(string method, object value = null)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            if (Engine.started.Add(behaviour))
                Call(behaviour, "Start", null);
            if (method != "Start")
                Call(behaviour, method, value);
        }
    }

    static void Call(MonoBehaviour behaviour, string method, object value)
    {
        MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // A method that no behaviour has is skipped silently here, while Unity's SendMessage logs
        // an error by default when nothing receives it.
        info?.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { value });
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.tag) { activeSelf = original.activeSelf };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component component in original.components)
        {
            // MemberwiseClone is shallow, so a reference field in the copy still points where the
            // prefab's did, while Unity's Instantiate points references to the original's own
            // objects at the copy's.
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }

    // The object leaves the scene at the end of the frame.
    public static void Destroy(GameObject obj) => obj.destroyed = true;
}

public class MonoBehaviour : Component
{
}

public class Collider2D : Component
{
    public Vector2 size = new Vector2(1f, 1f);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Material
{
    public Vector2 mainTextureOffset;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public static class Time
{
    public static float time, deltaTime, timeScale = 1f;
}

public static class Random
{
    static System.Random random = new System.Random();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public enum KeyCode
{
    Escape
}

public static class Input
{
    // Set by the host: +1 while up is held, -1 while down is held; escape for one frame.
    public static float vertical;
    public static bool escape;
    public static float GetAxisRaw(string axis) => axis == "Vertical" ? vertical : 0f;
    public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
}

public static class Application
{
    public static bool quitting;
    public static void Quit() => quitting = true;
}

public static class Screen
{
    public static int width, height;
    public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height) = (width, height);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// The scene and the frame loop.
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static string scene, loading;
    public static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    public static List<GameObject> Live() => objects.Where(o => o.activeSelf).ToList();

    // Drops the scene's objects and builds it anew.
    public static void Load(string name)
    {
        objects.Clear();
        started.Clear();
        touching.Clear();
        scenes[scene = name]();
    }

    public static void Frame()
    {
        Send("Start");
        // Each frame is one fixed 0.02 s step with exactly one FixedUpdate, unlike Unity, whose
        // Update deltaTime follows real time and which may run FixedUpdate zero or several times a
        // frame.
        Time.deltaTime = 0.02f * Time.timeScale;
        if (Time.timeScale > 0f)
        {
            Time.time += Time.deltaTime;
            Send("FixedUpdate");
            foreach (Rigidbody2D body in Live().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime);
            List<Collider2D> colliders = Live().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    Touch(colliders[i], colliders[j]);
        }
        Send("Update");
        Input.escape = false;
        objects.RemoveAll(o => o.destroyed);
        if (loading != null)
            Load(loading);
        loading = null;
    }

    // An object made inactive during the pass gets no more calls.
    static void Send(string method)
    {
        foreach (GameObject o in Live().Where(o => o.activeSelf))
            o.SendMessage(method);
    }

    // OnTriggerEnter2D on both objects when their boxes start to overlap.
    static void Touch(Collider2D a, Collider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        // Any two boxes trigger here, while Unity needs a Rigidbody2D and isTrigger; only entering
        // is reported, with no OnTriggerStay2D or OnTriggerExit2D.
        if (MathF.Abs(p.x - q.x) * 2f >= a.size.x + b.size.x || MathF.Abs(p.y - q.y) * 2f >= a.size.y + b.size.y)
            touching.Remove((a, b));
        else if (touching.Add((a, b)))
        {
            a.gameObject.SendMessage("OnTriggerEnter2D", b);
            b.gameObject.SendMessage("OnTriggerEnter2D", a);
        }
    }
}
