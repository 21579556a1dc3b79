// A stand-in for the Unity engine: objects, components and messages, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		/// <summary>Takes effect at the end of the frame: the component leaves its object, or the object leaves the scene.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}

		/// <summary>
		/// A new active object in the scene, with the original's name and tag and copies of its
		/// components: a script is made anew, as Unity does, and gets the values of its public fields.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.components.Clear();
			foreach(Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				if(component is MonoBehaviour)
				{
					clone = (Component)Activator.CreateInstance(component.GetType());
					foreach(FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						field.SetValue(clone, field.GetValue(component));
				}
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach(Component component in components)
				if(component is T found)
					return found;
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls at once the method of that name, on every component, that takes no parameter or one that accepts the value.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method == null)
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				if(parameters.Length == 0)
					Engine.Call(component, method, new object[0]);
				else if(parameters.Length == 1 && (value == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(value)))
					Engine.Call(component, method, new object[] { value });
				else
					continue;
				received = true;
			}
			if(!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component
	{
		private Vector3 angles;

		/// <summary>Read back between 0 and 360, as Unity does.</summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		private static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.RemoveAll(c => c.owner == this);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float waitUntil;
		internal bool done;

		/// <summary>Runs to the next yield: null waits one frame, WaitForSeconds until Time.time has moved on that far.</summary>
		internal void Step()
		{
			if(Time.time < waitUntil)
				return;
			try
			{
				done = !routine.MoveNext();
			}
			catch(Exception e)
			{
				done = true;
				Debug.Log(e);
			}
			if(!done && routine.Current is WaitForSeconds wait)
				waitUntil = Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
