using UnityEngine;

/// <summary>
/// Settings and state shared by every scene.
/// </summary>
public class Globals
{
	public enum GameState { PLAYING, GAMEOVER }
	public enum Difficulty { Easy, Normal, Hard }
	public enum TargetStore { iOS, Google, Amazon }
	public enum Weapons { badBeam, beam, charge, rapidBoost, rapid }
	public enum Shields { shieldOrig, shieldRecharge, shieldNoRecharge, shieldInfiniteRecharge }
	public enum LevelNames { Level1 }

	// This is not the Leap Motion build, whose branches are empty.
	public const bool LEAP_BUILD = false;

	public static float universalFadeTime = 1.0f;
	// The bottom band of the screen that holds the buttons, as fractions of its width and height.
	public static Vector2 buttonsSize = new Vector2(0.2f, 0.25f);

	public static float calibrationPitchBias = 55f;
	public static float calibrationRollBias = 0f;

	public static GameState gameState = GameState.PLAYING;
	public static Difficulty difficulty = Difficulty.Normal;
	public static TargetStore targetStore = TargetStore.Google;
	public static Weapons currentWeapon = Weapons.badBeam;
	public static Shields currentShield = Shields.shieldOrig;

	public static int weaponCost1 = 0;
	public static int weaponCost2 = 500;
	public static int weaponCost3 = 1000;
	public static int weaponCost4 = 1500;
	public static int weaponCost5 = 2000;
	public static int weaponUpgradeCost1 = 100;
	public static int weaponUpgradeCost2 = 200;
	public static int weaponUpgradeCost3 = 300;
	public static int weaponUpgradeCost4 = 400;
	public static int weaponUpgradeCost5 = 500;
	public static int shieldCost1 = 0;
	public static int shieldCost2 = 500;
	public static int shieldCost3 = 1000;
	public static int shieldCost4 = 2000;
	public static int missileCost = 50;
	public static int reviveCost = 100;
}
