using UnityEngine;

public class DamageFlashController : MonoBehaviour
{
	TweenColor tweenColorScript;
	
	// Use this for initialization
	void Start ()
	{
		tweenColorScript = gameObject.GetComponent<TweenColor>();
	}

	// Called when the player gets hit
	void OnDamage ()
	{
		// Requires a TweenColor on this object, found in Start; the flash restarts from the
		// beginning on every hit.
		tweenColorScript.enabled = true;
		tweenColorScript.ResetToBeginning();
		tweenColorScript.Play(true);
	}
}
