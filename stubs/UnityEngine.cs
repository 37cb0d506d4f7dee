// Stand-in for the Unity engine, which this machine lacks: the members the scripts call and the engine's part
// they rely on. Members marked "stand-in's own" are not Unity's: the example and tests drive it with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space, C, LeftShift, LeftControl }
public enum WrapMode { Once, Loop }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => new Vector3(0, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    public static Vector3 operator /(Vector3 v, float d) => v * (1 / d);
    public static bool operator ==(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && this == v;
    public override int GetHashCode() => 0;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    // v + 2w(q x v) + 2q x (q x v), q being (x, y, z).
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
        return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
    }
}

public class Transform
{
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
}

public static class Mathf
{
    public static float Min(float a, float b) => Math.Min(a, b);
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int RandomRange(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
    static Dictionary<string, float> floats = new Dictionary<string, float>();
    public static float GetFloat(string key) => floats.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => floats[key] = value;
}

public static class Input
{
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    // The stand-in's own: a key goes down, or up, before the next frame.
    public static void Press(KeyCode key)
    {
        if (held.Add(key))
            down.Add(key);
    }
    public static void Release(KeyCode key) => held.Remove(key);
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// A pending Invoke, or a coroutine waiting.
class Call
{
    public MonoBehaviour owner;
    public string method;
    public IEnumerator routine;
    public float due;
}

public static class Time
{
    public static float time;
    internal static List<Call> invokes = new List<Call>(), routines = new List<Call>();

    // Runs a coroutine to its next yield; a WaitForSeconds puts it off by that time, anything else a frame.
    internal static void Resume(Call call)
    {
        if (call.routine.MoveNext())
        {
            call.due = time + ((call.routine.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(call);
        }
    }

    static Call Due(List<Call> calls)
    {
        Call first = calls.FindAll(c => c.due <= time).MinBy(c => c.due);
        calls.Remove(first);
        return first;
    }

    // The stand-in's own: plays one frame of the given seconds: Start, clips, Invoke, coroutines, LateUpdate.
    public static void Frame(float seconds)
    {
        time += seconds;
        List<Component> active = GameObject.all.FindAll(o => o.activeSelf).SelectMany(o => o.components).ToList();
        foreach (Component c in active)
        {
            if (c is MonoBehaviour b && !b.started)
            {
                b.started = true;
                b.Send("Start");
            }
            (c as Animation)?.Advance(seconds);
        }
        for (Call call; (call = Due(invokes)) != null;)
            call.owner.Send(call.method);
        for (Call call; (call = Due(routines)) != null;)
            Resume(call);
        foreach (Component c in active)
            (c as MonoBehaviour)?.Send("LateUpdate");
        Input.down.Clear();
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class GameObject
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public string name;
    public Transform transform = new Transform();
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (activeSelf)
            Enable(component);
        return component;
    }

    // Deactivating stops the object's coroutines; activating sends Awake the first time, then OnEnable.
    public void SetActive(bool value)
    {
        if (value == activeSelf)
            return;
        activeSelf = value;
        if (value)
            components.ForEach(Enable);
        else
            Time.routines.RemoveAll(r => r.owner.gameObject == this);
    }

    static void Enable(Component component)
    {
        if (component is MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                b.Send("Awake");
            }
            b.Send("OnEnable");
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool awake, started;

    // Calls a method of the script by name, private ones too, as the engine does.
    internal void Send(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    public void Invoke(string methodName, float time) => Time.invokes.Add(new Call { owner = this, method = methodName, due = Time.time + time });

    public void CancelInvoke(string methodName) => Time.invokes.RemoveAll(c => c.owner == this && c.method == methodName);

    public void StartCoroutine(IEnumerator routine) => Time.Resume(new Call { owner = this, routine = routine });

    public static void print(object message) => Console.WriteLine(message);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();
    // The stand-in's own: the state last cross-faded to.
    public string state;
    public void CrossFade(string stateName, float transitionDuration) => state = stateName;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AnimationClip
{
    // Settable as the stand-in's own; Unity reads it off the clip.
    public float length;
}

public class AnimationState
{
    public string name;
    public AnimationClip clip;
    public float speed = 1, time;
    public float length => clip.length;
}

// The legacy Animation: one clip plays at a time, once or looping.
public class Animation : Component
{
    Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
    AnimationState playing;
    public WrapMode wrapMode;

    public AnimationState this[string name] => states.GetValueOrDefault(name);

    public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, clip = clip };

    public bool IsPlaying(string name) => playing?.name == name;

    public void Play(string animation)
    {
        if (playing != null && !IsPlaying(animation))
            Stop(playing.name);
        playing = this[animation];
    }

    public void Rewind(string animation) => this[animation].time = 0;

    public void Stop(string animation)
    {
        if (IsPlaying(animation))
            playing = null;
        Rewind(animation);
    }

    internal void Advance(float seconds)
    {
        if (playing == null)
            return;
        playing.time += seconds * playing.speed;
        if (playing.time < playing.length)
            return;
        if (wrapMode == WrapMode.Loop)
            playing.time %= playing.length;
        else
            Stop(playing.name);
    }
}
