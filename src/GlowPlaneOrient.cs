/*
 * Each frame turns this plane to face the camera, using Camera.main when none is assigned, and
 * sets the first child's material color.
 */
using UnityEngine;

public class GlowPlaneOrient : MonoBehaviour {
	public Camera m_Camera;

	void Start() {
		if (!m_Camera)
			m_Camera = Camera.main;
	}

	void Update() {
		transform.rotation = Quaternion.LookRotation(-m_Camera.transform.forward, 
		                                             m_Camera.transform.up);
		var dist = (m_Camera.transform.position - transform.position).sqrMagnitude;
		transform.GetChild(0).renderer.material.color = new Color(0.0f,0.0f,0.0f,(dist*0.0f));
	}
}
