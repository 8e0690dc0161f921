// Stands in for the Unity engine: its player loop, driven by a host (the example or the tests) frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		public static float step = 0.1f;
		// Builds the scene of a level, as the engine loads it from the build.
		public static Action<int> builder;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Pending> pending = new List<Pending> ();
		internal static bool inFrame;
		private static int frames;

		public static GameObject[] Live ()
		{
			return objects.Where (o => o.activeInHierarchy).ToArray ();
		}

		public static void Load (int level)
		{
			objects.Clear ();
			pending.Clear ();
			Application.loadedLevel = level;
			builder (level);
		}

		// One frame, with the touches (from the bottom-left), the click (from the top-left) and the released key given for it.
		public static void Frame (Vector2[] touches = null, Vector2? click = null, KeyCode key = KeyCode.None)
		{
			frames++;
			Time.deltaTime = step;
			Time.time = frames * step;
			Input.touches = (touches ?? new Vector2[0]).Select (p => new Touch { position = p }).ToArray ();
			Input.click = click;
			Input.keyUp = key;
			GUI.clicked = false;
			inFrame = true;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.awoken))
				Awake (behaviour);
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ())
				Call (behaviour, "Update");
			foreach (Pending due in pending.Where (p => p.due <= Time.time).ToArray ()) {
				if (!pending.Remove (due))
					continue;
				if (due.routine == null)
					Call (due.owner, due.method);
				else
					Step (due.owner, due.routine);
			}
			GUI.drawn.Clear ();
			// OnGUI runs once a frame here; Unity calls it once per GUI event, several times a
			// frame.
			foreach (MonoBehaviour behaviour in Behaviours ())
				Call (behaviour, "OnGUI");
			inFrame = false;
			if (Application.requested >= 0) {
				int level = Application.requested;
				Application.requested = -1;
				Load (level);
			}
		}

		public static void Wait (float seconds)
		{
			for (int i = 0; i < Mathf.CeilToInt (seconds / step - 0.001f); i++)
				Frame ();
		}

		private static MonoBehaviour[] Behaviours ()
		{
			// The enabled flag is not checked, so disabled scripts still get Start, Update and
			// OnGUI here; Unity skips them.
			return Live ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		internal static void Awake (MonoBehaviour behaviour)
		{
			behaviour.awoken = true;
			Call (behaviour, "Awake");
		}

		// Message methods are found by name, private ones and those of base classes too.
		internal static void Call (MonoBehaviour behaviour, string method)
		{
			for (Type type = behaviour.GetType (); type != null; type = type.BaseType) {
				MethodInfo info = type.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null) {
					info.Invoke (behaviour, null);
					return;
				}
			}
		}

		// Runs a coroutine to its next yield; WaitForSeconds resumes it once Time.time reaches its mark, anything else next frame.
		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// A routine started in Awake, Start or Update that yields null is due at once and
				// resumes in this same frame's pending pass; Unity resumes it only on the next
				// frame.
				pending.Add (new Pending { owner = owner, routine = routine, due = Time.time + (wait == null ? 0f : wait.seconds) });
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		internal static Vector2? click;
		internal static KeyCode keyUp;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == keyUp;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int requested = -1;

		// The level loads at the end of the frame.
		public static void LoadLevel (int index)
		{
			requested = index;
		}
	}

	// Kept in memory only.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		public static void Save ()
		{
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider of an active object whose box (no rotation) the ray crosses.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject obj in Host.Live ()) {
				foreach (BoxCollider box in obj.components.OfType<BoxCollider> ().Where (b => b.enabled)) {
					Vector3 center = obj.transform.position + box.center;
					// With near starting at 0, a ray that begins inside a box hits it at distance
					// 0; Unity's raycast ignores colliders that contain its origin.
					float near = 0f, far = float.MaxValue;
					for (int axis = 0; axis < 3; axis++) {
						float low = center[axis] - box.size[axis] / 2 - origin[axis];
						float high = center[axis] + box.size[axis] / 2 - origin[axis];
						if (direction[axis] == 0) {
							if (low > 0 || high < 0)
								far = -1f;
							continue;
						}
						near = Math.Max (near, Math.Min (low / direction[axis], high / direction[axis]));
						far = Math.Min (far, Math.Max (low / direction[axis], high / direction[axis]));
					}
					if (near <= far && near < hitInfo.distance)
						hitInfo = new RaycastHit { collider = box, distance = near, point = origin + direction * near };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}
}
