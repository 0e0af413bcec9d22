// Stand-in for the Unity engine's loop, clock, input, screen, saved preferences and log.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		const float frame = 0.02f;

		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		internal static float realtimeSinceStartup { get; private set; }

		static double now, fixedBehind;
		static int frameCount;

		sealed class Timer
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
			public Object destroy;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Coroutine> routines = new List<Coroutine>();

		// The loop: advances the engine by this much real time, one 0.02 s frame at a time.
		public static void Advance(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--)
			{
				frameCount++;
				realtimeSinceStartup += frame;
				float dt = frame * timeScale;
				now += dt;
				deltaTime = dt;
				RunStarts();
				fixedBehind += dt;
				while (fixedBehind >= fixedDeltaTime - 1e-6)
				{
					fixedBehind -= fixedDeltaTime;
					deltaTime = fixedDeltaTime;
					Each("FixedUpdate");
					Physics.Step(fixedDeltaTime);
					RunStarts();
				}
				deltaTime = dt;
				Each("Update");
				RunTimers();
				RunCoroutines();
				Each("LateUpdate");
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (b.live && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (b.live && b.started) b.Call(method);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat, Object destroy)
		{
			timers.Add(new Timer { target = target, method = method, due = now + delay, repeat = repeat, destroy = destroy });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			timers.RemoveAll(t => t.target == (object)target && t.method == method);
		}

		static void RunTimers()
		{
			while (true)
			{
				Timer next = null;
				foreach (Timer t in timers)
					if (t.due <= now + 1e-6 && (next == null || t.due < next.due)) next = t;
				if (next == null) return;
				if (next.repeat > 0) next.due += next.repeat;
				else timers.Remove(next);
				if (next.destroy != null) Object.DestroyNow(next.destroy);
				else if (!next.target) timers.Remove(next);
				else if (!next.target.Call(next.method)) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Behaviour owner)
		{
			routines.RemoveAll(c => c.owner == (object)owner);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.frame < frameCount && c.resumeAt <= now + 1e-6 && routines.Contains(c)) Step(c);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
		static void Step(Coroutine c)
		{
			c.frame = frameCount;
			while (c.stack.Count > 0)
			{
				if (!c.owner)
				{
					routines.Remove(c);
					return;
				}
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(c.owner.GetType().Name + " coroutine: " + e);
					more = false;
					c.stack.Clear();
				}
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					continue;
				}
				IEnumerator nested = top.Current as IEnumerator;
				if (nested != null)
				{
					c.stack.Push(nested);
					continue;
				}
				WaitForSeconds wait = top.Current as WaitForSeconds;
				c.resumeAt = wait != null ? now + wait.seconds : 0;
				return;
			}
			routines.Remove(c);
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public enum KeyCode
	{
		Space,
		L,
		Mouse0
	}

	// Values the host sets hold for the frames to come.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static KeyCode[] keysDown = new KeyCode[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Stays true on every frame for as long as the key is listed in keysDown, unlike Unity,
		/// where GetKeyDown is true only during the frame in which the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(keysDown, key) >= 0; }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, whereas Unity reports the size of the real screen or
		/// window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	// In memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing here, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
