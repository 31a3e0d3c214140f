// Stand-in for the value types and static services of Unity's API that the game's scripts call.
// What a device or the engine would give (screen size, platform, tilt, axes) the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	/// <summary>Only the identity rotation is used.</summary>
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	/// <summary>Translation and scale only: the scripts rotate no GUI.</summary>
	public struct Matrix4x4 {
		Vector3 translation, scale;

		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { translation = pos, scale = s };
		}

		public Vector3 MultiplyPoint (Vector3 point) {
			return new Vector3(point.x * scale.x + translation.x, point.y * scale.y + translation.y, point.z * scale.z + translation.z);
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get { return Host.frameTime * timeScale; } }
	}

	public static class Input {
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName { get; internal set; }
		internal static string levelToLoad;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}
	}

	/// <summary>An in-memory store.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key) { object value; return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0; }
		public static float GetFloat (string key) { object value; return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	/// <summary>Writes to standard error, the player log.</summary>
	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}
}
