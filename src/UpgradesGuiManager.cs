using UnityEngine;

/// <summary>
/// The upgrades panel of the map scene; it slides on and off as MoveOnOffController does.
/// </summary>
public class UpgradesGuiManager : MoveOnOffController
{
	// The name of the shop button whose details the panel shows.
	public static string currentDisplayItem;
}
