// Stand-in for the Unity engine: the members the scripts call and the engine's part they rely on.
// Members marked "stand-in's own" are not Unity's.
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
    public static Vector3 zero => new();
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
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
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new(v.x, v.y, v.z), new System.Numerics.Quaternion(q.x, q.y, q.z, q.w));
        return new(r.X, r.Y, r.Z);
    }
}

public class Transform
{
    public Quaternion rotation = new(0, 0, 0, 1);
}

public static class Mathf
{
    public static float Min(float a, float b) => Math.Min(a, b);
}

public static class Random
{
    public static int RandomRange(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class PlayerPrefs
{
    static Dictionary<string, float> floats = new();
    public static float GetFloat(string key) => floats.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => floats[key] = value;
}

public static class Input
{
    internal static HashSet<KeyCode> held = new(), down = new();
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

public static class Time
{
    public static float time;
    internal static List<(MonoBehaviour owner, string method, IEnumerator routine, float due)> calls = new();

    // Runs a coroutine to its next yield; a WaitForSeconds delays the rest.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // A yield of null or of any value other than WaitForSeconds is due at once, so inside
        // Frame it resumes in the same frame, unlike Unity, which waits for the next frame.
        if (routine.MoveNext())
            calls.Add((owner, null, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    // The stand-in's own: plays one frame of the given seconds.
    public static void Frame(float seconds)
    {
        time += seconds;
        // Only Start, due invokes and coroutines, and LateUpdate are sent. There is no Update or
        // FixedUpdate, unlike Unity.
        List<MonoBehaviour> active = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour b in active.Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        while (calls.Count > 0 && calls.MinBy(c => c.due) is var call && call.due <= time)
        {
            calls.Remove(call);
            if (call.routine != null)
                Resume(call.owner, call.routine);
            else
                call.owner.Send(call.method);
        }
        foreach (MonoBehaviour b in active)
            b.Send("LateUpdate");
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
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string name;
    public Transform transform = new();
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
            (component as MonoBehaviour)?.Enable();
        return component;
    }

    // Deactivating stops the object's coroutines.
    public void SetActive(bool value)
    {
        if (value == activeSelf)
            return;
        activeSelf = value;
        if (value)
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>())
                b.Enable();
        else
            Time.calls.RemoveAll(c => c.routine != null && c.owner.gameObject == this);
    }
}

public class MonoBehaviour : Component
{
    internal bool awake, started;

    // Awake the first time the object is active, OnEnable every time.
    internal void Enable()
    {
        if (!awake)
            Send("Awake");
        awake = true;
        Send("OnEnable");
    }

    // Calls a method by name, private ones too, as the engine does.
    internal void Send(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    public void Invoke(string methodName, float time) => Time.calls.Add((this, methodName, null, Time.time + time));

    public void CancelInvoke(string methodName) => Time.calls.RemoveAll(c => c.owner == this && c.method == methodName);

    public void StartCoroutine(IEnumerator routine) => Time.Resume(this, routine);

    public static void print(object message) => Console.WriteLine(message);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    // The stand-in's own: the state last cross-faded to.
    public string state;
    /// <summary>
    /// The state changes at once and transitionDuration is ignored, unlike Unity, which blends over
    /// that time.
    /// </summary>
    public void CrossFade(string stateName, float transitionDuration) => state = stateName;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AnimationClip
{
    // Settable as the stand-in's own.
    public float length;
}

public class AnimationState
{
    public string name;
    public AnimationClip clip;
    public float speed = 1, time;
    public float length => clip.length;
}

// The legacy Animation: the clip last played plays until stopped; time stands.
public class Animation : Component
{
    Dictionary<string, AnimationState> states = new();
    AnimationState playing;
    public WrapMode wrapMode;

    public AnimationState this[string name] => states.GetValueOrDefault(name);

    public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, clip = clip };

    public bool IsPlaying(string name) => playing?.name == name;

    public void Play(string animation) => playing = this[animation];

    public void Rewind(string animation) => this[animation].time = 0;

    public void Stop(string animation)
    {
        Rewind(animation);
        if (IsPlaying(animation))
            playing = null;
    }
}
