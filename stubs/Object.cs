// Stand-in for the Unity engine, which is not rebuilt here: objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>Takes a GameObject out of the scene, or a component off its object, at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.destroying.Add(obj);

		public static void DontDestroyOnLoad(Object target) =>
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;

		public static Object Instantiate(Object original) =>
			Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);

		/// <summary>Copies an object and its components into the scene; fields that point into the
		/// original point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			var map = new Dictionary<Object, Object> { [source] = copy, [source.transform] = copy.transform };
			foreach (var c in source.components.Where(c => c != source.transform))
			{
				var clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour b)
					b.awoken = b.started = false;
				map[c] = clone;
				copy.components.Add(clone);
			}
			foreach (var clone in copy.components)
				for (var t = clone.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
						| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (f.GetValue(clone) is Object value && map.TryGetValue(value, out var mapped))
							f.SetValue(clone, mapped);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object joins the running scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method of that name on each script of this object, with the value if it takes one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var receivers = components.OfType<MonoBehaviour>().Where(b => Engine.Method(b.GetType(), methodName) != null).ToList();
			foreach (var b in receivers)
				Engine.Call(b, methodName, value);
			if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine($"SendMessage {methodName} has no receiver on {name}");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public void Translate(Vector3 translation) => position += translation;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now, and on from there each frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Start(c);
			return c;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.InvokeRepeating(this, methodName, time, repeatRate);
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal bool realtime;
		internal double until;
	}

	/// <summary>Waits in scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Waits in real time, whatever the time scale.</summary>
	public sealed class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float time) => seconds = time;
	}
}
