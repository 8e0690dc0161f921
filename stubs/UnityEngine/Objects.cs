// Stands in for the Unity engine: its objects and components, with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object obj)
		{
			// Only null counts as false here; in Unity a destroyed object also tests false.
			return obj != null;
		}

		public static void Destroy (Object obj)
		{
			// This takes effect at once and only for a GameObject: a component passed in stays,
			// and so do the object's children. Unity destroys after the current Update loop and
			// takes the children with it.
			Host.objects.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform.gameObject = this;
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			// As in the engine, a script added to an active object while the game runs wakes at once.
			if (Host.inFrame && activeInHierarchy && component is MonoBehaviour)
				Host.Awake (component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				Host.Call (behaviour, methodName);
		}

		public static GameObject Find (string name)
		{
			return Host.Live ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.Live ().FirstOrDefault (o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent (type);
		}

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 forward = new Vector3 (0, 0, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void LookAt (Transform target)
		{
			forward = (target.position - position).normalized;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Host.pending.Add (new Host.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName)
		{
			Host.pending.RemoveAll (p => p.owner == this && p.method == methodName);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class ParticleRenderer : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Animation : Behaviour
	{
		// The clip played last, for the host to show.
		public string playing;

		public void Play (string animation)
		{
			// Any name is recorded, with no clip behind it; Unity plays nothing and returns false
			// when the clip is missing.
			playing = animation;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (!AudioListener.pause)
				Console.WriteLine ("sound " + clip.name + " at " + position);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

namespace UnityEngine.Advertisements
{
	// Stands in for the ad service: Game.cs only names this namespace, and nothing here shows an ad.
	public static class Advertisement
	{
	}
}
