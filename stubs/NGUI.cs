// Stand-in for NGUI (UI library): the widgets, tweens and helpers the scripts use. NGUI's own event
// camera is not rebuilt: the host sends OnClick and OnPress(bool) to the tapped object, as NGUI would.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>
/// A tap flips the value; a changed value sends OnActivate(bool) to its object.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	bool isChecked;

	public bool value
	{
		get { return isChecked; }
		set
		{
			if (isChecked == value) return;
			isChecked = value;
			gameObject.SendMessage("OnActivate", value);
		}
	}

	void OnClick() { value = !value; }
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (!list.Exists(d => d.callback == callback)) list.Add(new EventDelegate { callback = callback });
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

/// <summary>
/// Plays from 0 to 1 (or back) over duration seconds of real time while enabled, then stops and
/// runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	bool forward = true;

	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void PlayReverse() { Play(false); }

	void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (factor == (forward ? 1f : 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float t);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float t)
	{
		if (renderer) renderer.material.color = Color.Lerp(from, to, t);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float t)
	{
		if (!renderer) return;
		Color color = renderer.material.color;
		color.a = Mathf.Lerp(from, to, t);
		renderer.material.color = color;
	}
}
