// A plain stand-in for the Unity engine: it draws nothing and simulates no physics; a host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z) {
	public static Vector3 zero => new();
	public static Vector3 right => new(1, 0, 0);
	public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}
public record struct Vector2(float x, float y) {
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}
public struct Quaternion {
	public static Quaternion identity;
	/// <summary>
	/// Ignores the angles and always gives identity, while Unity's Euler builds the rotation they
	/// describe.
	/// </summary>
	public static Quaternion Euler(Vector3 angles) => identity;
}
public struct Ray { public Vector3 point; }
public struct RaycastHit { public Transform transform; }
public record WaitForSeconds(float seconds);
public static class Time { public static float time, deltaTime; }
public static class Random {
	public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}
public static class Input {
	public static bool down, up;
	public static Vector3 mousePosition;
	public static bool GetMouseButtonDown(int button) => down;
	public static bool GetMouseButtonUp(int button) => up;
}
public class Camera {
	public static Camera main = new();
	public Ray ScreenPointToRay(Vector3 p) => new() { point = p };
}
public static class Physics {
	public static Vector3 gravity;
	// Hits an active object with a Collider within a unit of the ray's point.
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		var g = GameObject.scene.Find(o => o.activeSelf && o.GetComponent<Collider>() != null
			&& Math.Abs(o.transform.position.x - ray.point.x) <= 1 && Math.Abs(o.transform.position.y - ray.point.y) <= 1);
		hit = new() { transform = g?.transform };
		return g != null;
	}
}
public static class Application {
	public static Action<string> build; // the host's
	public static bool quit;
	public static void LoadLevel(string name) { GameObject.scene.Clear(); build(name); }
	public static void Quit() { quit = true; }
}
public static class PlayerPrefs {
	static Dictionary<string, int> prefs = new();
	public static int GetInt(string key, int value) => prefs.GetValueOrDefault(key, value);
	public static void SetInt(string key, int value) { prefs[key] = value; }
}
public class AnimationState { public float speed = 1; }
/// <summary>
/// Play does nothing in this stub, while Unity's plays the default clip.
/// </summary>
public class Animation : Dictionary<string, AnimationState> { public void Play() { } }
public class Object {
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var o = (GameObject)original;
		var g = new GameObject(o.name + "(Clone)") { tag = o.tag };
		foreach (var c in o.components) g.Add((Component)c.MemberwiseClone());
		g.transform.position = position;
		GameObject.scene.Add(g);
		return g;
	}
	/// <summary>
	/// Removes the object from the scene at once, whereas Unity destroys it only after the current
	/// frame's updates.
	/// </summary>
	public static void Destroy(Object obj) { GameObject.scene.Remove((GameObject)obj); }
}
public class GameObject : Object {
	public static List<GameObject> scene = new();
	public string name, tag;
	public bool activeSelf = true;
	public Transform transform;
	public Animation animation = new();
	public List<Component> components = new();
	public GameObject(string name) { this.name = name; transform = new() { gameObject = this }; }
	public void SetActive(bool value) { activeSelf = value; }
	public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
	internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
	/// <summary>
	/// Transform is kept out of components, so GetComponent&lt;Transform&gt; gives null here,
	/// unlike Unity, which returns the object's transform.
	/// </summary>
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public void SendMessage(string method, object value) {
		foreach (var c in components) c.Call(method, value);
	}
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	internal void Call(string method, params object[] args) =>
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}
public class Transform : Component {
	public Vector3 position;
	public void Translate(Vector3 v) { position = new(position.x + v.x, position.y + v.y, position.z + v.z); }
}
public class Collider : Component { }
public class Collision { public Collider collider; }
public class TextMesh : Component { public string text; }
public class MonoBehaviour : Component {
	static List<(MonoBehaviour by, IEnumerator routine, float due)> waiting = new();
	bool started;
	public void StartCoroutine(IEnumerator routine) {
		if (routine.MoveNext())
			waiting.Add((this, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
	}
	// The engine's loop: one frame of the given length.
	public static void Frame(float length) {
		Time.deltaTime = length;
		Time.time += length;
		var old = waiting.ToList();
		var scripts = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (var s in scripts.Where(s => !s.started)) {
			s.started = true;
			s.Call("Start");
		}
		foreach (var s in scripts.Where(s => GameObject.scene.Contains(s.gameObject))) s.Call("Update");
		// Routines resume from the next frame on, unless their object has left the scene.
		waiting.RemoveAll(c => !GameObject.scene.Contains(c.by.gameObject));
		foreach (var c in old)
			if (Time.time >= c.due && waiting.Remove(c)) c.by.StartCoroutine(c.routine);
		Input.down = Input.up = false;
	}
}
