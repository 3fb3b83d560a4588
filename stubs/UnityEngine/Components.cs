// Stand-in for Unity's Camera, AudioSource, Renderer, ParticleSystem and Texture2D: plain, with no
// rendering or sound, keeping the state the scripts set and read.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A perspective camera; Camera.main is the active one tagged "MainCamera".
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
			var local = new Vector3((2f * position.x / Screen.width - 1f) * w, (2f * position.y / Screen.height - 1f) * h, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;

		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : ICloneable
	{
		public Color color = Color.white;

		public object Clone() { return MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	/// <summary>
	/// Keeps the time it was simulated to and whether it plays.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float time;

		public bool isPlaying { get; private set; }

		public void Simulate(float t)
		{
			time += t;
			isPlaying = false;
		}

		public void Play() { isPlaying = true; }
	}

	public class Texture2D : Object {}
}
