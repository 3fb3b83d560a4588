// Stand-in for iTween (tweening library): each tween is a component on its target that waits for
// its delay, then runs for its time on scaled time (or real time with "ignoretimescale"), ends
// exactly on its target and sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuint }

	static GameObject cameraFade;

	string kind;
	Hashtable args;
	Func<Action<float>> begin;
	Action<float> apply;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Moves to "position", or to "x", "y" and "z" where given, in world or, with "islocal", local space.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform tr = target.transform;
		bool local = args["islocal"] is bool && (bool)args["islocal"];
		Launch(target, "move", args, () =>
		{
			Vector3 from = local ? tr.localPosition : tr.position;
			Vector3 to = args.ContainsKey("position") ? (Vector3)args["position"] : new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			return p =>
			{
				if (local) tr.localPosition = Vector3.Lerp(from, to, p);
				else tr.position = Vector3.Lerp(from, to, p);
			};
		});
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>
	/// Multiplies the scale by "amount".
	/// </summary>
	public static void ScaleBy(GameObject target, Hashtable args)
	{
		Transform tr = target.transform;
		Launch(target, "scale", args, () =>
		{
			Vector3 from = tr.localScale, to = Vector3.Scale(from, (Vector3)args["amount"]);
			return p => tr.localScale = Vector3.Lerp(from, to, p);
		});
	}

	/// <summary>
	/// Fades the target's audio volume to volume over time seconds, after delay seconds.
	/// </summary>
	public static void AudioTo(GameObject target, float volume, float time, float delay)
	{
		AudioSource source = target.audio;
		Launch(target, "audio", Hash("time", time, "delay", delay), () =>
		{
			float from = source.volume;
			return p => source.volume = Mathf.Lerp(from, volume, p);
		});
	}

	/// <summary>
	/// A full-screen overlay, clear until a fade darkens it.
	/// </summary>
	public static GameObject CameraFadeAdd()
	{
		if (!cameraFade)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 0f);
		}
		return cameraFade;
	}

	public static GameObject CameraFadeAdd(Texture2D texture, int depth) { return CameraFadeAdd(); }

	/// <summary>
	/// Starts the overlay at "amount" and fades it out.
	/// </summary>
	public static void CameraFadeFrom(Hashtable args)
	{
		if (!cameraFade) return;
		SetFade(Number(args, "amount", 1f));
		Fade(args, 0f);
	}

	/// <summary>
	/// Fades the overlay to "amount".
	/// </summary>
	public static void CameraFadeTo(Hashtable args)
	{
		if (cameraFade) Fade(args, Number(args, "amount", 1f));
	}

	public static void CameraFadeDestroy()
	{
		if (cameraFade) Destroy(cameraFade);
		cameraFade = null;
	}

	/// <summary>
	/// Editor drawing: does nothing here.
	/// </summary>
	public static void DrawLine(Transform[] line, Color color) {}

	static void Fade(Hashtable args, float to)
	{
		Launch(cameraFade, "fade", args, () =>
		{
			float from = cameraFade.renderer.material.color.a;
			return p => SetFade(Mathf.Lerp(from, to, p));
		});
	}

	static void SetFade(float alpha) { cameraFade.renderer.material.color = new Color(0f, 0f, 0f, alpha); }

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, string kind, Hashtable args, Func<Action<float>> begin)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.begin = begin;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
	}

	/// <summary>
	/// When its delay ends, a tween takes its start values and stops any running tween of its kind
	/// on the same object.
	/// </summary>
	void Update()
	{
		float dt = args["ignoretimescale"] is bool && (bool)args["ignoretimescale"] ? Time.unscaledDeltaTime : Time.deltaTime;
		if (apply == null)
		{
			delay -= dt;
			if (delay > 0f) return;
			dt = -delay;
			foreach (Component c in gameObject.components)
			{
				iTween other = c as iTween;
				if (other != null && other != this && other.kind == kind && other.apply != null) other.Stop();
			}
			apply = begin();
		}
		elapsed += dt;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		apply(Ease(p));
		if (p < 1f) return;
		Stop();
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}

	void Stop()
	{
		enabled = false;
		Destroy(this);
	}

	float Ease(float p)
	{
		if (Convert.ToString(args["easetype"]) != EaseType.easeInOutQuint.ToString()) return p;
		return p < 0.5f ? 16f * p * p * p * p * p : 1f - Mathf.Pow(-2f * p + 2f, 5f) / 2f;
	}
}
