// Stand-in for the Unity engine, which is not rebuilt here: the host's side of it. The scene is the
// list of objects made with new GameObject; Frame advances one frame as the engine's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<Object> destroying = new HashSet<Object>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string level;
		static int frame;
		static double time, realtime;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		/// <summary>Empties the scene, the saved prefs, the input and the clocks.</summary>
		public static void Reset()
		{
			scene.Clear();
			destroying.Clear();
			held.Clear();
			down.Clear();
			coroutines.Clear();
			invocations.Clear();
			PlayerPrefs.values.Clear();
			level = null;
			frame = 0;
			time = realtime = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Application.Reset();
		}

		/// <summary>Takes an object out of the scene so that it serves as a prefab asset.</summary>
		public static void Asset(GameObject prefab) => scene.Remove(prefab);

		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key) => held.Remove(key);

		/// <summary>Two objects meet: each gets OnTriggerEnter with the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>One frame of the given length in real seconds.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			realtime += seconds;
			foreach (var b in Live().Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (var b in Live().Where(b => !b.started && b.enabled))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			foreach (var b in Live().Where(b => b.started && b.enabled && b.gameObject.activeSelf))
				Call(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.destroyed)
					coroutines.Remove(c);
				else if (frame > c.frame && (c.realtime ? realtime : time) >= c.until && !Advance(c))
					coroutines.Remove(c);
			}
			invocations.RemoveAll(i => i.owner.destroyed);
			foreach (var i in invocations.ToList().Where(i => time >= i.next))
			{
				i.next += i.rate;
				Call(i.owner, i.method);
			}
			foreach (var o in destroying.ToList())
			{
				if (o is GameObject g)
					Remove(g);
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			destroying.Clear();
			if (level != null)
			{
				foreach (var g in scene.Where(g => !g.keep).ToList())
					Remove(g);
				Application.loadedLevelName = level;
				level = null;
			}
			down.Clear();
		}

		static List<MonoBehaviour> Live() =>
			scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static void Remove(GameObject g)
		{
			scene.Remove(g);
			g.destroyed = true;
			foreach (var c in g.components)
				c.destroyed = true;
		}

		internal static void Start(Coroutine c)
		{
			if (Advance(c))
				coroutines.Add(c);
		}

		/// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
		static bool Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Log(e, c.owner, "coroutine");
				return false;
			}
			c.frame = frame;
			c.realtime = c.routine.Current is WaitForSecondsRealtime;
			c.until = c.routine.Current switch
			{
				WaitForSeconds w => time + w.seconds,
				WaitForSecondsRealtime w => realtime + w.seconds,
				_ => 0,
			};
			return true;
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate) =>
			invocations.Add(new Invocation { owner = owner, method = method, next = time + delay, rate = rate });

		/// <summary>The method of that name that a script declares, private ones too, or null.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found))
				return found;
			for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a script's method, with the value if it takes one; an exception is written out.</summary>
		internal static object Call(MonoBehaviour b, string name, object value = null)
		{
			var m = Method(b.GetType(), name);
			try
			{
				return m?.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException, b, name);
				return null;
			}
		}

		static void Log(Exception e, MonoBehaviour b, string where) =>
			Console.Error.WriteLine($"{e.GetType().Name} in {b.GetType().Name}.{where}: {e.Message}");
	}
}
