// Stand-in for Unity's Time, Input, Screen, PlayerPrefs, Application and Debug: the members the
// scripts use. The host feeds input and reads what the game opened or quit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double scaledTime, realTime;
		static float frameDelta, realDelta;
		static float scale = 1f;
		internal static bool inFixedStep;

		public static float time { get { return (float)scaledTime; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get { return (float)realTime; } }

		/// <summary>
		/// Scales time and deltaTime; at 0 FixedUpdate, Invoke and WaitForSeconds stop.
		/// </summary>
		public static float timeScale { get { return scale; } set { scale = value; } }

		/// <summary>
		/// The frame's real length, whatever the time scale, for the tweens that ignore it.
		/// </summary>
		internal static float unscaledDeltaTime { get { return realDelta; } }

		internal static void Advance(float seconds)
		{
			realDelta = seconds;
			realTime += seconds;
			frameDelta = seconds * scale;
			scaledTime += frameDelta;
		}

		internal static void Reset()
		{
			scaledTime = realTime = 0;
			frameDelta = realDelta = 0f;
			scale = 1f;
			fixedDeltaTime = 0.02f;
			inFixedStep = false;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	/// <summary>
	/// The host sets acceleration and touches, and presses keys and the mouse for the next frame.
	/// As on a device, the first touch is also reported as the mouse.
	/// </summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool mouseDown;
		static Vector3 mouse;

		public static Vector3 mousePosition
		{
			get { return touches.Length > 0 ? (Vector3)touches[0].position : mouse; }
			set { mouse = value; }
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && (mouseDown || touches.Length > 0 && touches[0].phase == TouchPhase.Began); }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void Click(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = false;
		}

		internal static void Reset()
		{
			EndFrame();
			acceleration = mousePosition = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) && values[key] is int ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue) { return values.ContainsKey(key) && values[key] is float ? (float)values[key] : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, OSXPlayer, WindowsEditor, OSXEditor, MetroPlayerX86 }

	/// <summary>
	/// The host sets the platform; OpenURL and Quit print what they do and keep it in
	/// openedURL and quitting for the host.
	/// </summary>
	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static string openedURL;
		public static bool quitting;

		public static void OpenURL(string url)
		{
			Debug.Log("Opening " + url);
			openedURL = url;
		}

		public static void Quit()
		{
			Debug.Log("Quitting");
			quitting = true;
		}

		public static void LoadLevel(string name) { Engine.Load(name); }
		public static void LoadLevel(int index) { Engine.Load(index); }

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			loadedLevelName = "";
			loadedLevel = 0;
			openedURL = null;
			quitting = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Editor drawing only: OnDrawGizmos is never called here.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) {}
	}
}
