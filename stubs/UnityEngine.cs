// Stand-in for the Unity engine: only what the scripts call, logging what it would show or play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 back => new(0, 0, -1);
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 left => new(-1, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public override string ToString() => $"{x} {y} {z}";
}

public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Transform transform; }

public class Object {
	public virtual string name { get; set; }
	/// <summary>
	/// Only null is false here; Unity also treats a destroyed object as false.
	/// </summary>
	public static implicit operator bool(Object o) => o is not null;
	public static void Destroy(Object o) { if (o is Component c) c.gameObject.components.Remove(c); }
}

public class GameObject : Object {
	public static List<GameObject> all = new();
	internal List<Component> components = new();
	public Transform transform;
	public bool activeSelf = true;
	public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }

	public void SetActive(bool value) {
		if (value != activeSelf) Engine.Log(this, value ? "shown" : "hidden");
		activeSelf = value;
	}
	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public void SendMessage(string method, params object[] args) {
		foreach (var c in components.ToList()) Engine.Call(c, method, args);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public override string name => gameObject.name;
	public Transform transform => gameObject.transform;
	public AudioSource audio => GetComponent<AudioSource>();
	public Collider collider => GetComponent<Collider>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component {
	public Vector3 position, localScale;
	public Transform parent;
	public Transform FindChild(string name) => GameObject.all.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
}

public class MonoBehaviour : Component {
	public void Invoke(string method, float seconds) => Engine.After(seconds, () => Engine.Call(this, method, null));
}

public class Collider : Component {
	internal bool Near(Vector3 p, float d) => Math.Abs(p.x - transform.position.x) < d && Math.Abs(p.y - transform.position.y) < d;

	public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
		// Hits when the ray's origin is within 0.5 units of this object's position in x and y,
		// ignoring direction and maxDistance, unlike Unity, which casts along the ray.
		hit = new RaycastHit { transform = Near(ray.origin, 0.5f) ? transform : null };
		return hit.transform;
	}
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
		hit = default;
		// Takes the first active collider in creation order, not the nearest one as Unity does.
		foreach (var g in GameObject.all) if (g.activeSelf && g.GetComponent<Collider>() is Collider c && c.Raycast(ray, out hit, maxDistance)) return true;
		return false;
	}
}

public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

public class AudioSource : Component {
	public AudioClip clip;
	float until;
	public bool isPlaying => Time.time < until;
	/// <summary>
	/// Counts as playing for half a second whatever the clip is, where Unity plays for the clip's
	/// full length.
	/// </summary>
	public void Play() { until = Time.time + 0.5f; Engine.Log(this, "plays " + clip.name); }
	public void Stop() => until = 0;
}

public class Animation : Component {
	public float length;
	public List<string> events = new();
	int plays;
	public void Play() { Engine.Log(this, "animation"); Run(); }
	public void Stop() => plays++;

	protected void Run() {
		int play = ++plays;
		Engine.After(length, () => {
			// Sends every event, once length has passed, to this object and each ancestor; Unity
			// calls an event's function on the animated object at its keyed time.
			if (play == plays) foreach (var e in events) for (var t = transform; t; t = t.parent) t.gameObject.SendMessage(e);
		});
	}
}

public class Animator : Animation {
	public void SetTrigger(string trigger) { Engine.Log(this, trigger); Run(); }
}

public class Camera : Component {
	public static Camera main;
	public float orthographicSize = 5;
	public Camera() { main = this; }

	public Vector3 ScreenToWorldPoint(Vector3 p) =>
		transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0) * (orthographicSize * 2 / Screen.height);
	public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
}

public static class Screen { public static int width = 1024, height = 768; }

public static class Time { internal static int frame; public static float time => frame / 10f; }

public static class Mathf {
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Input {
	public static Vector3 mousePosition;
	internal static bool held, was;
	public static void SetButton(bool down) { was = held; held = down; }
	public static bool GetMouseButtonDown(int button) => held && !was;
	public static bool GetMouseButton(int button) => held;
	public static bool GetMouseButtonUp(int button) => was && !held;
}

public static class Engine {
	static List<(int due, Action act)> timers = new();
	static HashSet<(Collider, Collider)> touching = new();

	public static void Log(Object o, string what) => Console.WriteLine($"{Time.time:0.0} {o.name}: {what}");
	public static void After(float seconds, Action act) => timers.Add((Time.frame + (int)Math.Round(seconds * 10), act));

	internal static void Call(object target, string method, object[] args) => target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, args);

	public static void Clear() {
		GameObject.all.Clear(); timers.Clear(); touching.Clear();
		Time.frame = 0; Input.held = Input.was = false;
	}

	static void Send(string method) {
		foreach (var g in GameObject.all.ToList()) if (g.activeSelf) g.SendMessage(method);
	}

	public static void Frame() {
		if (Time.frame == 0) Send("Start");
		Time.frame++;
		foreach (var t in timers.Where(t => t.due <= Time.frame).ToList()) { timers.Remove(t); t.act(); }
		Send("Update");
		var cs = GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).Where(c => c).ToList();
		var now = cs.SelectMany(a => cs.Where(b => a != b && a.Near(b.transform.position, 1)).Select(b => (a, b))).ToHashSet();
		foreach (var (a, b) in now) a.gameObject.SendMessage("OnTriggerStay", b);
		foreach (var (a, b) in touching.Except(now)) a.gameObject.SendMessage("OnTriggerExit", b);
		touching = now;
	}
}
