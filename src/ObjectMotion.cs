using UnityEngine;

public class ObjectMotion : MonoBehaviour {
	public Transform[] waypoints;

	//Settings
	public float rangeThreshold = 5.0f;
	public float speed = 20f;
	public float rotSpeed = 10f;

	int currentWaypoint = 0;
	Transform tr; 
	Rigidbody rb;

	// Use this for initialization
	void Start () {
		// The rigidbody is made kinematic so physics does not fight the direct transform moves
		// below.
		if (rigidbody) {
			rb = rigidbody;
			rb.isKinematic = true;
		}
		tr = transform;
	}

	void OnDrawGizmos(){
		//This is the function that draws the lines in the Editor
		iTween.DrawLine(waypoints, Color.yellow);
	}

	void FixedUpdate () {
		// An empty waypoint list leaves the object where it is.
		if (waypoints.Length == 0) {
			return;
		}
		// Squared distances avoid a square root; the default threshold of 5 means within 5 units
		// the next waypoint is taken, wrapping to 0. Height is left out, as the object never
		// changes it.
		if (Vector3.Scale(tr.position - waypoints [currentWaypoint].position, new Vector3(1f, 0f, 1f)).sqrMagnitude < rangeThreshold*rangeThreshold) {
			currentWaypoint++;
			if (currentWaypoint > (waypoints.Length - 1)) {
				currentWaypoint = 0;
			}
		}

		//Rotate
		Vector3 fwd = waypoints[currentWaypoint].position - tr.position;
		Vector3 eural = Vector3.zero;
		Quaternion target = Quaternion.LookRotation(fwd);
		// Only yaw is kept, so the object turns flat and never tilts towards waypoints above or
		// below it.
		eural.x = 0.0f;
		eural.y = target.eulerAngles.y;
		eural.z = 0.0f;
		target = Quaternion.Euler(eural);

		tr.rotation = Quaternion.Slerp(tr.rotation, target, Time.deltaTime * rotSpeed);
		
		//Move
		Vector3 moveVec = tr.position + ((fwd / fwd.magnitude) * Time.deltaTime * speed);
		// The height stays fixed, so waypoint heights have no effect on movement.
		moveVec.y = tr.position.y;
		tr.position = moveVec;		
	}
}
