// Stand-in for the part of the Unity engine's API that the game's scripts call: objects and
// components. Unity is not rebuilt; Host.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>Destroys a GameObject at once; null does nothing.</summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject)
				Host.Destroy((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			return Host.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Finds the script type by its name among the loaded assemblies.</summary>
		public Component AddComponent (string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		/// <summary>Public GUIStyle fields start as new styles, as Unity's serializer leaves them.</summary>
		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			foreach (FieldInfo field in componentType.GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
				field.SetValue(component, new GUIStyle());
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method of that name on every script of this object that has one.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public void SetParent (Transform parent) {
			parent.children.Add(this);
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void LookAt (Transform target) {
			forward = (target.position - position).normalized;
		}
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	/// <summary>Nothing is simulated: the host sets rpm.</summary>
	public class WheelCollider : Collider {
		public float rpm;
		public float motorTorque;
		public float steerAngle;
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	/// <summary>Nothing is simulated: the host sets velocity.</summary>
	public class Rigidbody : Component {
		public float drag;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	/// <summary>Plays nothing; it keeps what was asked. oneShots counts PlayOneShot calls for the host.</summary>
	public class AudioSource : Behaviour {
		float sourceVolume = 1;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public int oneShots;

		/// <summary>Kept in 0..1, as Unity does.</summary>
		public float volume { get { return sourceVolume; } set { sourceVolume = Math.Clamp(value, 0f, 1f); } }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShots++; }
	}
}
