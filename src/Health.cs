using UnityEngine;

/// <summary>
/// The ship's health and shield state.
/// </summary>
public class Health : MonoBehaviour
{
	public float health = 100f;
	public float maxHealth = 100f;
	public float shieldGuiScaleFull = 1f;
	public bool dead;
	public bool invincible;
}
