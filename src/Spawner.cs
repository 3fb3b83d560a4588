/*
 * Copies a prefab into the scene at a given pose and returns the copy as a GameObject.
 */
using UnityEngine;

public static class Spawner
{
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(prefab, position, rotation) as GameObject;
	}
}
