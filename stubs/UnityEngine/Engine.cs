// A stand-in for the Unity engine: the frame loop, time, input and the other engine services the
// game's scripts call. Engine is the stand-in's own driver, for the start program and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static bool Quitting { get; internal set; }

		public static IReadOnlyList<GameObject> Scene { get { return scene; } }

		/// <summary>Puts an asset where Resources.Load finds it; a GameObject becomes a prefab, out of the scene.</summary>
		public static void AddAsset(string path, Object asset)
		{
			assets[path] = asset;
			scene.Remove(asset as GameObject);
		}

		/// <summary>Empties the scene, the assets and the input, and sets the time back to zero.</summary>
		public static void Clear()
		{
			scene.Clear();
			destroyed.Clear();
			coroutines.Clear();
			assets.Clear();
			GUI.Reset();
			Input.Reset();
			Time.time = 0;
			Quitting = false;
		}

		/// <summary>Runs one frame: Start, Update, the coroutines and OnGUI of the active objects, then the destructions.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				if(!behaviour.started)
				{
					behaviour.started = true;
					Run(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in Behaviours())
				Run(behaviour, "Update");
			foreach(Coroutine coroutine in coroutines.ToArray())
				if(Alive(coroutine.owner))
					coroutine.Step();
			coroutines.RemoveAll(c => c.done || !Alive(c.owner));
			foreach(GameObject obj in scene.ToArray())
			{
				if(obj.activeSelf)
				{
					GUI.Begin(obj);
					foreach(Component component in obj.components.ToArray())
						if(component is MonoBehaviour)
							Run(component, "OnGUI");
					GUI.End();
				}
			}
			foreach(Object obj in destroyed)
			{
				if(obj is GameObject gameObject)
					scene.Remove(gameObject);
				else if(obj is Component component)
					component.gameObject.components.Remove(component);
			}
			destroyed.Clear();
			Input.EndFrame();
		}

		private static bool Alive(MonoBehaviour behaviour)
		{
			return behaviour.gameObject.activeSelf && scene.Contains(behaviour.gameObject) && behaviour.gameObject.components.Contains(behaviour);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject obj in scene.ToArray())
				if(obj.activeSelf)
					foreach(Component component in obj.components)
						if(component is MonoBehaviour behaviour)
							behaviours.Add(behaviour);
			return behaviours;
		}

		private static void Run(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			if(method != null)
				Call(component, method, new object[0]);
		}

		/// <summary>An exception thrown by a script is logged and the frame goes on, as in Unity.</summary>
		internal static void Call(Component component, MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(component, arguments);
			}
			catch(TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>The text screen: each sprite's line, then what each object's last OnGUI drew.</summary>
		public static string Screen()
		{
			List<string> lines = new List<string>();
			foreach(GameObject obj in scene)
			{
				SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
				if(obj.activeSelf && sprite != null)
					lines.Add(obj.name + " " + obj.transform.eulerAngles.z.ToString("0") + "° " + sprite.color);
			}
			foreach(GameObject obj in scene)
				if(obj.activeSelf)
					lines.AddRange(GUI.Lines(obj));
			return string.Join("\n", lines);
		}

		public static string Screen(GameObject obj)
		{
			return string.Join("\n", GUI.Lines(obj));
		}

		/// <summary>Makes button N of the object's screen (the last screen drawn when null) return true at its next draw.</summary>
		public static void Click(GameObject obj, int control)
		{
			GUI.pending[(obj ?? GUI.lastDrawn, control)] = null;
		}

		/// <summary>Clicks the button with that text on the object's last screen; false when there is none.</summary>
		public static bool Click(GameObject obj, string buttonText)
		{
			foreach(string line in GUI.Lines(obj ?? GUI.lastDrawn))
			{
				Match button = Regex.Match(line, @"^\[(\d+)\] (.*)$");
				if(button.Success && button.Groups[2].Value == buttonText)
				{
					Click(obj, int.Parse(button.Groups[1].Value));
					return true;
				}
			}
			return false;
		}

		/// <summary>Makes field N return the typed text, cut to its maxLength, at its next draw.</summary>
		public static void Type(GameObject obj, int control, string text)
		{
			GUI.pending[(obj ?? GUI.lastDrawn, control)] = text;
		}

		public static void Press(KeyCode key)
		{
			Input.Press(key);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string version = "";

		public static void Quit()
		{
			Engine.Quitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return Engine.assets.TryGetValue(path, out Object asset) ? asset as T : null;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public enum KeyCode
	{
		Escape, F2
	}

	/// <summary>Escape is down for one frame; another key is held from one press to the next.</summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		internal static void Press(KeyCode key)
		{
			if(key != KeyCode.Escape && held.Remove(key))
				up.Add(key);
			else
			{
				down.Add(key);
				if(key != KeyCode.Escape)
					held.Add(key);
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}
	}
}
