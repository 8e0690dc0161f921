// Stands in for the Unity engine: vectors, rects and an immediate-mode GUI that records what each frame drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here; Unity throws for indexes outside 0 to 2.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		/// <summary>
		/// A zero-length vector gives NaN components here; Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1f / magnitude); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			return toTarget.magnitude <= maxDistanceDelta ? target : current + toTarget.normalized * maxDistanceDelta;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F0}, {1:F0}, {2:F0}x{3:F0})", x, y, width, height);
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		// What this frame drew, in order: "texture NAME", "label TEXT" or "button STYLE", each with its rect.
		public static readonly List<string> drawn = new List<string> ();
		internal static bool clicked;

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add ("texture " + image.name + " " + position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			drawn.Add ("label " + text + " " + position);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Button (position, style);
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Button (position, style);
		}

		// True for the first button drawn under the frame's click.
		private static bool Button (Rect position, GUIStyle style)
		{
			drawn.Add ("button " + style.name + " " + position);
			if (clicked || Input.click == null || !position.Contains (Input.click.Value))
				return false;
			return clicked = true;
		}
	}
}
