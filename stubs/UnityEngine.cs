// A plain stand-in for the Unity engine, not Unity: the members that src/Assets/scripts call, and the engine's own
// small part (Engine: frames, forces, gravity, box contacts, Invoke timers, scene loads) that example/ drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

/// <summary>
/// This stub stores the angles exactly as given. Unity's Euler builds a rotation, and reading
/// eulerAngles back normalises them to 0–360, so (-10, 0, 0) reads as (350, 0, 0).
/// </summary>
public struct Quaternion { public Vector3 eulerAngles; public static Quaternion Euler(Vector3 euler) => new() { eulerAngles = euler }; }
public enum KeyCode { Escape }

public class Object { public static T FindObjectOfType<T>() where T : Object => Engine.All<T>().FirstOrDefault(); }

public class GameObject : Object
{
	public string name, tag = "Untagged";
	public readonly List<Component> components = new();
	public readonly Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.Objects.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
}

public class Transform : Component { public Vector3 position; public Quaternion rotation; }
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Engine.time + time)); }

public class Rigidbody : Component
{
	public Vector3 velocity, force; // force: gathered for the next physics step
	public bool useGravity = true;
	internal List<Collider> touching = new();
	public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
}

public class Collider : Behaviour { public Vector3 size = new(1, 1, 1); }
public class BoxCollider : Collider { }
public class Collision { public Collider collider; }
public class Animation : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }
/// <summary>
/// Here Pause is the same as Stop. In Unity, Pause keeps the playback position and UnPause
/// continues from it.
/// </summary>
public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; public void Stop() => isPlaying = false; public void Pause() => Stop(); }
public static class Time { public static float timeScale = 1f; }

public static class Input
{
	public static HashSet<string> held = new();
	public static HashSet<KeyCode> pressed = new(); // this frame only
	/// <summary>
	/// An unknown key name simply gives false here, whereas Unity throws an ArgumentException for a
	/// name it does not know.
	/// </summary>
	public static bool GetKey(string name) => held.Contains(name);
	public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Cursor { public static bool visible = true; }
public static class Application { public static bool quitting; public static void Quit() => quitting = true; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

// Not Unity's API: the engine's own part, which the host drives.
public static class Engine
{
	public static readonly Dictionary<string, Action> Scenes = new(); // builders by name
	public static readonly List<GameObject> Objects = new(); // the scene now loaded
	internal static readonly List<(MonoBehaviour target, string method, double due)> timers = new();
	internal static double time;
	internal static string active, pending;

	public static List<T> All<T>() => Objects.SelectMany(o => o.components).OfType<T>().ToList();

	public static void Open(string scene) { pending = scene; Load(); }

	public static void Frame()
	{
		float dt = 0.02f * Time.timeScale;
		if (dt > 0) { Send("FixedUpdate"); All<Rigidbody>().ForEach(rb => Move(rb, dt)); }
		Send("Update");
		time += dt;
		foreach (var t in timers.Where(t => t.due <= time).ToList()) { timers.Remove(t); Call(t.target, t.method); }
		Input.pressed.Clear();
		Load();
	}

	static void Load()
	{
		if (pending == null) return;
		Objects.Clear();
		timers.Clear();
		active = pending;
		pending = null;
		Scenes[active]();
		var scripts = All<MonoBehaviour>();
		scripts.ForEach(b => Call(b, "Awake"));
		scripts.ForEach(b => Call(b, "Start"));
	}

	static void Send(string method) => All<MonoBehaviour>().ForEach(b => { if (b.enabled) Call(b, method); });

	static void Call(MonoBehaviour b, string method, params object[] args) =>
		b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

	static bool Over(Vector3 p, Collider c, int axis) => Math.Abs(p[axis] - c.transform.position[axis]) < (1 + c.size[axis]) / 2;

	static void Move(Rigidbody rb, float dt) // mass 1, a unit box
	{
		var t = rb.transform;
		var v = rb.velocity + rb.force * dt + new Vector3(0, rb.useGravity ? -9.81f * dt : 0, 0);
		rb.force = default;
		var p = t.position + v * dt;
		var colliders = All<Collider>().Where(c => c.enabled && c.gameObject != rb.gameObject).ToList();
		foreach (var c in colliders) // comes to rest on top of a collider below it
		{
			float top = c.transform.position.y + c.size.y / 2;
			if (Over(p, c, 0) && Over(p, c, 2) && t.position.y - 0.5f >= top - 0.001f && p.y - 0.5f < top) { p.y = top + 0.5f; v.y = 0; }
		}
		rb.velocity = v;
		t.position = p;
		var now = colliders.Where(c => Over(p, c, 0) && Over(p, c, 1) && Over(p, c, 2)).ToList();
		var entered = now.Except(rb.touching).ToList();
		rb.touching = now;
		foreach (var c in entered)
			foreach (var b in rb.gameObject.components.OfType<MonoBehaviour>()) Call(b, "OnCollisionEnter", new Collision { collider = c });
	}
}
