// Stand-in for the Unity engine, which is not rebuilt here: value types and the static services
// that scripts call (time, random numbers, saved prefs, application, input).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>From a toward b by t, t clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right => new Vector2(1, 0);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);

		public static Color red => new Color(1, 0, 0);

		public static Color green => new Color(0, 1, 0);
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;

		/// <summary>The frame's seconds times the time scale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

		/// <summary>Between the two bounds, in either order.</summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	/// <summary>Saved values, kept in memory for the process; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";

		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Set once Quit is called.</summary>
		public static bool quitRequested { get; private set; }

		/// <summary>The last URL given to OpenURL.</summary>
		public static string openedURL { get; private set; }

		internal static void Reset()
		{
			loadedLevelName = "";
			quitRequested = false;
			openedURL = null;
		}

		/// <summary>Loads at the end of the frame: objects not kept by DontDestroyOnLoad leave the scene.</summary>
		public static void LoadLevel(string name) => Engine.level = name;

		public static void Quit()
		{
			quitRequested = true;
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);

		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
	}
}
