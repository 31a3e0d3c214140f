// The host's side of the Unity stand-in: what the engine does around the scripts. It runs frames,
// loads levels, and takes the pointer; example/ and the tests build the scenes' objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<string> drawing = new List<string>();
		internal static float frameTime;
		static Vector3? pointer;
		static bool pressed, used;

		/// <summary>The text of the labels drawn in the last frame.</summary>
		public static string[] labels = new string[0];

		/// <summary>Raised at the end of a frame that loaded a level, so the host builds its objects.</summary>
		public static event Action<string> levelLoaded;

		/// <summary>Starts anew: no objects, no saved values, default screen, input and time.</summary>
		public static void Reset () {
			objects.Clear();
			levelLoaded = null;
			Application.levelToLoad = Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Input.acceleration = Vector3.zero;
			Input.axes.Clear();
			Screen.width = 1024;
			Screen.height = 768;
			pointer = null;
		}

		/// <summary>A press at a point in screen pixels, held until Release.</summary>
		public static void Press (float x, float y) {
			pointer = new Vector3(x, y, 0);
			pressed = true;
			used = false;
		}

		public static void Release () {
			pointer = null;
		}

		/// <summary>
		/// One frame: Start once for each new script, then Update, LateUpdate and OnGUI on each live
		/// one. An exception in a callback is logged and the frame goes on. A level asked for in the
		/// frame is loaded at its end.
		/// </summary>
		public static void RunFrame (float seconds = 0.05f) {
			frameTime = seconds;
			MonoBehaviour[] scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			Array.ForEach(scripts, s => Call(s, "Update"));
			Array.ForEach(scripts, s => Call(s, "LateUpdate"));
			foreach (MonoBehaviour script in scripts) {
				GUI.matrix = Matrix4x4.identity;
				Call(script, "OnGUI");
			}
			labels = drawing.ToArray();
			drawing.Clear();
			pressed = false;

			string level = Application.levelToLoad;
			if (level == null)
				return;
			Application.levelToLoad = null;
			foreach (GameObject gameObject in objects.Where(o => !o.kept).ToArray())
				Destroy(gameObject);
			Application.loadedLevelName = level;
			if (levelLoaded != null)
				levelLoaded(level);
		}

		static void Call (MonoBehaviour script, string callback) {
			MethodInfo method = script.GetType().GetMethod(callback, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null || !objects.Contains(script.gameObject))
				return;
			try {
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Debug.Log(e);
			}
		}

		internal static void Destroy (GameObject gameObject) {
			if (objects.Remove(gameObject))
				gameObject.SendMessage("OnDestroy");
		}

		/// <summary>A Button takes the press it hit; a RepeatButton answers a hold that no Button took.</summary>
		internal static bool Hit (Rect rect, bool press) {
			if (pointer == null || used || (press && !pressed))
				return false;
			Vector3 from = GUI.matrix.MultiplyPoint(new Vector3(rect.x, rect.y, 0));
			Vector3 to = GUI.matrix.MultiplyPoint(new Vector3(rect.x + rect.width, rect.y + rect.height, 0));
			Vector3 point = pointer.Value;
			bool hit = point.x >= from.x && point.x < to.x && point.y >= from.y && point.y < to.y;
			used = hit && press;
			return hit;
		}
	}
}
