/*
 * Loops the object through WaypointCam.waypoints. Each frame it slerps its rotation toward the
 * current waypoint and advances to the next once that point is within magnitudeMax, wrapping to 0.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
	int currentWaypoint = 0;
	public float rotateSpeed = 1;
	public float moveSpeed = 10;
	public float magnitudeMax = 10;
	
	void Update (){
		if (WaypointCam.waypoints.Length > 0) {
			Vector3 relativeVec = transform.InverseTransformPoint (WaypointCam.waypoints [currentWaypoint].position);
			Vector3 waypointPos = WaypointCam.waypoints [currentWaypoint].position;

			Quaternion targetRotation = Quaternion.LookRotation (waypointPos - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);

			// Motion follows the current heading rather than the waypoint direction, so the path
			// curves while the rotation catches up.
			Vector3 forward = transform.TransformDirection (Vector3.forward);
			transform.position += forward * moveSpeed * Time.deltaTime;

			if (relativeVec.magnitude < magnitudeMax) {
				currentWaypoint++;
				if (currentWaypoint >= WaypointCam.waypoints.Length) {
					currentWaypoint = 0;
				}
			}
		}
	}
}
