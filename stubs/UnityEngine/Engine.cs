// Stand-in for the Unity player loop. Not part of Unity's API: the host (a test or the example)
// builds a scene in code and calls Engine.Frame to run it, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> toDestroy = new List<Object>();
		static List<string> scenes = new List<string>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string levelToLoad;
		static double fixedTimeLeft;
		internal static int frameCount;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		/// <summary>
		/// Ends the current scene (its scripts get OnDisable) and clears every engine setting, for a
		/// fresh start.
		/// </summary>
		public static void Reset()
		{
			Unload();
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			scenes.Clear();
			builders.Clear();
			levelToLoad = null;
			fixedTimeLeft = 0;
			frameCount = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Screen.SetResolution(800, 480, true);
			Physics.contacts.Clear();
			MotionEventController.pad = new MotionEventController();
		}

		/// <summary>
		/// An object kept out of the scene: it gets no calls, and Instantiate copies it into the
		/// scene. Give its children this parent before adding their components.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>
		/// Adds a scene to the build list (its index is its place in the list) and says how to
		/// build it when it is loaded.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(name);
			builders[name] = build;
		}

		/// <summary>
		/// Runs one frame of the given real length, in Unity's order.
		/// </summary>
		public static void Frame(float seconds)
		{
			// What the host asked for between frames belongs to the end of the last one.
			EndOfFrame();
			frameCount++;
			Time.Advance(seconds);
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.live && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			fixedTimeLeft += Time.deltaTime;
			while (Time.timeScale > 0f && fixedTimeLeft >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate");
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object obj in toDestroy.ToArray()) DestroyNow(obj);
			toDestroy.Clear();
			if (levelToLoad != null) LoadNow();
		}

		/// <summary>
		/// Frames of a given length, for the given time.
		/// </summary>
		public static void Run(float seconds, float frame = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += frame) Frame(frame);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started) Call(b, message, null);
		}

		/// <summary>
		/// Calls a script's method by name, private ones included; false when it has none.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string name, object[] args)
		{
			int count = args == null ? 0 : args.Length;
			var key = (b.GetType(), name, count);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int taken = m.GetParameters().Length;
						if (m.Name == name && taken <= count && (method == null || taken > method.GetParameters().Length)) method = m;
					}
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(b, args == null || method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		/// <summary>
		/// Brings the scripts of an object and its children in line with whether they are active
		/// and enabled: Awake once, then OnEnable and OnDisable; coroutines stop on inactive objects.
		/// </summary>
		internal static void Sync(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Sync((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
		}

		internal static void Sync(MonoBehaviour b)
		{
			if (b.destroyed) return;
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (!active) coroutines.RemoveAll(c => ReferenceEquals(c.owner, b));
			bool live = b.gameObject.activeInHierarchy && b.enabled && !b.destroyed;
			if (live == b.live) return;
			b.live = live;
			Call(b, live ? "OnEnable" : "OnDisable", null);
		}

		static void Disable(MonoBehaviour b)
		{
			if (!b.live) return;
			b.live = false;
			Call(b, "OnDisable", null);
		}

		internal static void Destroy(Object obj)
		{
			if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
				return;
			}
			Component component = (Component)obj;
			MonoBehaviour b = component as MonoBehaviour;
			if (b != null) Disable(b);
			component.destroyed = true;
			if (component is Transform) return;
			component.gameObject.components.Remove(component);
			if (ReferenceEquals(b, null)) return;
			behaviours.Remove(b);
			invokes.RemoveAll(i => ReferenceEquals(i.owner, b));
			coroutines.RemoveAll(c => ReferenceEquals(c.owner, b));
		}

		/// <summary>
		/// Copies an object with its children and components: fields are copied, and references into
		/// the copied hierarchy point at the copy. The copy is placed in the scene, active.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map) CopyFields(pair.Key, pair.Value, map);
			copy.transform.SetParent(null);
			copy.name = original.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Unbuild(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject();
			copy.building = true;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
				if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null)) return map.ContainsKey(obj) ? map[obj] : obj;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Delegates are left shared; other copyable values, such as a material, are copied.
			return value is ICloneable && !(value is string) && !(value is Delegate) ? ((ICloneable)value).Clone() : value;
		}

		static void Unbuild(GameObject go)
		{
			go.building = false;
			foreach (Transform child in go.transform.children) Unbuild(child.gameObject);
			if (go.transform.parent == null) Sync(go);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.due += i.repeat;
				else invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && frameCount > c.resumeAfterFrame && Time.time >= c.resumeAt) Resume(c);
		}

		static void Resume(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAfterFrame = frameCount;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>
		/// The scene's objects go: every script gets OnDisable first, then all are destroyed.
		/// </summary>
		static void Unload()
		{
			// Only scene scripts are live: prefabs never get calls.
			foreach (MonoBehaviour b in behaviours.ToArray()) Disable(b);
			foreach (GameObject go in objects.FindAll(go => go.transform.parent == null && !go.prefab)) DestroyNow(go);
		}

		/// <summary>
		/// Asks for a level load at the end of the frame.
		/// </summary>
		internal static void Load(string name) { levelToLoad = name; }

		internal static void Load(int index) { levelToLoad = scenes[index]; }

		static void LoadNow()
		{
			string name = levelToLoad;
			levelToLoad = null;
			Unload();
			Application.loadedLevelName = name;
			Application.loadedLevel = scenes.IndexOf(name);
			Action build;
			if (builders.TryGetValue(name, out build)) build();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live) Call(b, "OnLevelWasLoaded", new object[] { Application.loadedLevel });
		}
	}
}
