// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts, the
// example and the tests call, and Engine.Tick, which runs one frame as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class SerializeFieldAttribute : Attribute {}

public class Object {
    public string name;
}

public class Sprite : Object {}

public class GameObject : Object {
    List<Component> m_Components = new();
    public bool activeSelf = true;
    public Transform transform { get; }

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        m_Components.Add(component);
        if (component is MonoBehaviour behaviour) {
            Engine.s_Behaviours.Add(behaviour);
        }
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)m_Components.Find(c => c is T);
}

public class Component : Object {
    public GameObject gameObject;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class Transform : Component {
    public Vector3 eulerAngles;

    public void Rotate(Vector3 e) => eulerAngles = new(eulerAngles.x + e.x, eulerAngles.y + e.y, eulerAngles.z + e.z);
}

public class MonoBehaviour : Behaviour {
    // Runs the named method, private too, at once up to its first yield.
    public void StartCoroutine(string methodName) {
        object routine = GetType().GetMethod(methodName, Engine.c_Flags).Invoke(this, null);
        Engine.f_Step(new Coroutine(this, methodName, (IEnumerator)routine));
    }

    public void StopCoroutine(string methodName) => Engine.s_Coroutines.RemoveAll(c => c.m_Owner == this && c.m_Name == methodName);
}

public record Coroutine(MonoBehaviour m_Owner, string m_Name, IEnumerator m_Routine) {
    internal float m_Until;
}

public record WaitForSeconds(float seconds);

public static class Time {
    public static float deltaTime, time;
}

public static class Random {
    // Both ends inclusive, as the engine's.
    public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.Next(int.MaxValue) / (int.MaxValue - 1f);
}

public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application {
    // Settable here, so that a run can go offline.
    public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
}

public record struct Vector3(float x, float y, float z) {
    public static Vector3 back => new(0f, 0f, -1f);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
}

public record struct Color(float r, float g, float b, float a) {
    public static Color operator +(Color x, Color y) => new(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
    public static Color operator -(Color x, Color y) => new(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
}

public record struct Color32(byte r, byte g, byte b, byte a) {
    public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public static class Engine {
    internal const BindingFlags c_Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<MonoBehaviour> s_Behaviours = new();
    internal static List<Coroutine> s_Coroutines = new();
    static HashSet<MonoBehaviour> s_Started = new();

    // Awake (all first) and Start once on each behaviour of an active object, Update, then the
    // coroutines started before this frame whose wait is over.
    public static void Tick(float deltaTime) {
        Coroutine[] coroutines = s_Coroutines.ToArray();
        List<MonoBehaviour> active = s_Behaviours.FindAll(b => b.gameObject.activeSelf);
        List<MonoBehaviour> fresh = active.FindAll(s_Started.Add);
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        f_Call("Awake", fresh);
        f_Call("Start", fresh);
        f_Call("Update", active);
        foreach (Coroutine coroutine in coroutines) {
            if (Time.time >= coroutine.m_Until && s_Coroutines.Remove(coroutine)) {
                f_Step(coroutine);
            }
        }
    }

    static void f_Call(string method, List<MonoBehaviour> behaviours) {
        foreach (MonoBehaviour behaviour in behaviours) {
            behaviour.GetType().GetMethod(method, c_Flags)?.Invoke(behaviour, null);
        }
    }

    // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its seconds.
    internal static void f_Step(Coroutine coroutine) {
        if (coroutine.m_Routine.MoveNext()) {
            coroutine.m_Until = Time.time + ((coroutine.m_Routine.Current as WaitForSeconds)?.seconds ?? 0f);
            s_Coroutines.Add(coroutine);
        }
    }
}
