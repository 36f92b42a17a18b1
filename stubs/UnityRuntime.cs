// Stand-in for the Unity engine (UnityEngine): input, camera, physics, renderers, sound, settings
// and the platform. Input and the platform are set by the player; log lines, sounds and opened
// pages are written to standard output.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

	public enum ScreenOrientation { AutoRotation }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size in this stub, where Unity reports the real window or display size.
		/// </summary>
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the player for each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static List<Touch> touches = new List<Touch>();

		/// <summary>
		/// Only button 0 ever reports here, from the flags the player sets; Unity also reports the
		/// right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Ints kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class MeshRenderer : Renderer { }

	public class AudioSource : Component
	{
		public void Play() { Console.WriteLine("sound: " + gameObject.name); }
		/// <summary>
		/// Stop does nothing in this stub, whereas Unity's AudioSource.Stop halts the playing clip.
		/// </summary>
		public void Stop() { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public abstract class Collider : Component
	{
		internal abstract bool Intersect(Ray ray, out float distance);

		// Tests this collider alone.
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			float distance = 0f;
			bool found = gameObject.activeInHierarchy && Intersect(ray, out distance) && distance <= maxDistance;
			hit = found ? new RaycastHit { collider = this, distance = distance } : new RaycastHit();
			return found;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		// The ray in the box's own space, clipped by its three pairs of faces.
		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float[] origin = { o.x, o.y, o.z }, direction = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			double near = 0, far = double.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (direction[i] == 0f)
				{
					if (Math.Abs(origin[i]) > half[i]) far = -1;
					continue;
				}
				double t1 = (-half[i] - origin[i]) / direction[i], t2 = (half[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = (float)near;
			return near <= far;
		}
	}

	public static class Physics
	{
		// The nearest active collider on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject o in Engine.objects.ToArray())
			{
				Collider c = o.GetComponent<Collider>();
				RaycastHit h;
				if (c != null && c.Raycast(ray, out h, hit.distance)) hit = h;
			}
			return hit.collider != null;
		}
	}

	// Orthographic, looking along +z, one world unit per screen unit.
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				// Takes the first active object holding a Camera and ignores tags, unlike Unity,
				// which returns the first enabled camera tagged MainCamera.
				GameObject o = Engine.objects.Find(g => g.activeInHierarchy && g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x, p.y, transform.position.z + p.z); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
