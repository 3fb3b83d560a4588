using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the waypoints FlyCam follows: this object's children with a Waypoint, in order.
/// </summary>
public class WaypointCam : MonoBehaviour
{
	public static Transform[] waypoints = new Transform[0];

	void Awake()
	{
		List<Transform> found = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).GetComponent<Waypoint>() != null)
			{
				found.Add(transform.GetChild(i));
			}
		}
		waypoints = found.ToArray();
	}
}
