// Stand-in for the Unity engine (not rebuilt): the members that the scripts use, and Engine, the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool destroyed;

	public static void Destroy(Object obj)
	{
		obj.destroyed = true;
		// Destruction is immediate and covers only this object's components; Unity waits until the
		// frame ends and also destroys child objects.
		if (obj is GameObject go) go.components.ForEach(c => c.destroyed = true);
	}

	// As in Unity, a destroyed object equals null.
	public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
	internal readonly List<Component> components = new();
	public Transform transform;
	public bool activeSelf { get; private set; } = true;
	internal bool activeInHierarchy => !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

	public GameObject(string name)
	{
		Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public void SetActive(bool value)
	{
		bool enabling = value && !activeSelf;
		activeSelf = value;
		if (enabling && activeInHierarchy) components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send("OnEnable"));
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T { gameObject = this };
		components.Add(c);
		if (c is MonoBehaviour b)
		{
			// Awake runs here even on an inactive object; Unity waits until the object is first
			// activated.
			b.Send("Awake");
			if (activeInHierarchy) b.Send("OnEnable");
		}
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component { public Transform parent; public Vector3 localEulerAngles; }

public class MonoBehaviour : Component
{
	internal bool started;
	internal readonly List<(IEnumerator routine, Func<bool> ready)> coroutines = new();

	public void Invoke(string methodName, float time) => StartCoroutine(Call(methodName, time));

	IEnumerator Call(string methodName, float time)
	{
		yield return new WaitForSeconds(time);
		Send(methodName);
	}

	public void StartCoroutine(IEnumerator routine)
	{
		if (!routine.MoveNext()) return;
		float start = Time.time;
		int frame = Engine.frame;
		coroutines.Add((routine, routine.Current is WaitForSeconds w ? () => Time.time >= start + w.seconds
			: routine.Current is AsyncOperation op ? () => op.isDone : () => Engine.frame > frame));
	}

	internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public static class Engine
{
	internal static readonly List<GameObject> objects = new();
	internal static readonly Dictionary<string, Action> scenes = new();
	internal static readonly List<string> clicks = new();
	internal static AsyncOperation loading;
	internal static int frame;
	public static string activeScene = string.Empty;

	public static void RegisterScene(string name, Action build) => scenes[name] = build;

	public static void Click(string label) => clicks.Add(label);

	public static void Reset()
	{
		Unload();
		scenes.Clear();
		loading = null;
		PlayerPrefs.values.Clear();
		Time.timeScale = 1f;
		activeScene = string.Empty;
	}

	static void Unload()
	{
		objects.ForEach(Object.Destroy);
		objects.Clear();
	}

	public static void Frame(float seconds)
	{
		frame++;
		Time.unscaledDeltaTime = seconds;
		Time.time += seconds * Time.timeScale;
		AsyncOperation op = loading;
		if (op?.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
		else if (op != null)
		{
			loading = null;
			Unload();
			Debug.Log("Scene " + (activeScene = op.scene));
			scenes[op.scene]();
			op.isDone = true;
		}
		List<MonoBehaviour> all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		Func<MonoBehaviour, bool> runs = b => b.gameObject.activeInHierarchy;
		foreach (MonoBehaviour b in all.Where(b => runs(b) && !b.started)) { b.started = true; b.Send("Start"); }
		foreach (MonoBehaviour b in all.Where(runs)) b.Send("Update");
		foreach (MonoBehaviour b in all)
			foreach (var c in b.coroutines.ToList())
				if (runs(b) && c.ready() && b.coroutines.Remove(c)) b.StartCoroutine(c.routine);
		foreach (MonoBehaviour b in all.Where(runs)) b.Send("OnGUI");
	}

	internal static AsyncOperation Load(string name, float progress)
	{
		if (scenes.ContainsKey(name)) return loading = new AsyncOperation { scene = name, progress = progress };
		Debug.LogError("Scene '" + name + "' is not registered");
		return null;
	}
}

public class AsyncOperation { public bool isDone; public float progress; internal string scene; }
public record WaitForSeconds(float seconds);

public static class Time
{
	public static float timeScale = 1f;
	public static float unscaledDeltaTime;
	internal static float time;
}

public record struct Color(float r, float g, float b, float a);
public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);
public record struct Rect(float x, float y, float width, float height);
public record Texture2D(int width, int height);
public class Sprite { public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(); }
public class SpriteRenderer : Component { public Color color; }

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Mathf
{
	/// <summary>
	/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
	/// </summary>
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	public static int Max(int a, int b) => Math.Max(a, b);
}

public static class Application
{
	public static int targetFrameRate;
	public static string openedURL;
	/// <summary>
	/// Only logs and records the URL; Unity opens it.
	/// </summary>
	public static void OpenURL(string url) => Debug.Log("Opening URL: " + (openedURL = url));
	public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live in memory only; Unity's PlayerPrefs persist between runs.
	/// </summary>
	internal static readonly Dictionary<string, object> values = new();
	public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
	public static void SetInt(string key, int value) => values[key] = value;
	public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) ? (string)v : defaultValue;
	public static void SetString(string key, string value) => values[key] = value;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
	public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class AudioListener { public static float volume = 1f; }

/// <summary>
/// Ignores position; gives true only once per Engine.Click of that text.
/// </summary>
public static class GUI { public static bool Button(Rect position, string text) => Engine.clicks.Remove(text); }

// Stand-in for the platform's leaderboard service (not rebuilt).
public static class Social
{
	public static readonly Dictionary<string, long> reportedScores = new();

	/// <summary>
	/// The callback always gets true at once; in Unity it can report failure.
	/// </summary>
	public static void ReportScore(long score, string board, Action<bool> callback)
	{
		reportedScores[board] = score;
		callback(true);
	}
}
