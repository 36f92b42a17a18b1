// Stand-in for the Unity engine's player loop, used by the player and the tests: it holds the
// scene, makes prefabs (kept out of the scene), and runs a frame: Start, Update, coroutines, then
// the plug-ins' callbacks. Game time moves on by a fixed step each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<int, Action>> callbacks = new List<KeyValuePair<int, Action>>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
			public int frame;
		}

		public static double time { get { return frame * (double)step; } }
		public static IEnumerable<GameObject> scene { get { return objects.ToArray(); } }
		public static bool busy { get { return routines.Count > 0; } }

		// A new run: an empty scene at time 0 with nothing saved, and the plug-ins as they start.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
			{
				if (o.transform.parent == null) UnityEngine.Object.Destroy(o);
			}
			objects.Clear();
			routines.Clear();
			callbacks.Clear();
			frame = 0;
			PlayerPrefs.values.Clear();
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			Input.touches.Clear();
			Application.platform = RuntimePlatform.LinuxPlayer;
			AppTrackerAndroid.Reset();
			WPresage.Ads.NoFill = false;
		}

		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started) continue;
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.gameObject.activeInHierarchy) b.Call("Update");
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && time >= r.resumeAt - 1e-6) Step(r);
			}
			foreach (KeyValuePair<int, Action> c in callbacks.ToArray())
			{
				if (c.Key >= frame) continue;
				callbacks.Remove(c);
				c.Value();
			}
			frame++;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components.ToArray())
				{
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		// Runs a coroutine to its next yield; it resumes on a later frame, after any wait.
		internal static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.steps.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			if (!routines.Contains(r)) routines.Add(r);
		}

		// For the plug-ins: runs the action on the next frame.
		internal static void Later(Action action) { callbacks.Add(new KeyValuePair<int, Action>(frame, action)); }

		// As Unity's console does, a script's exception is written and the frame goes on.
		internal static void Report(Exception e) { Console.Error.WriteLine(e); }
	}
}
