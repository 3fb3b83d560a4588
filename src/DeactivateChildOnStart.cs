/*
 * Hides the assigned object at Start and again each time this component is enabled.
 */
using UnityEngine;

public class DeactivateChildOnStart : MonoBehaviour
{
	public GameObject childToDeactivate;

	void OnEnable ()
	{
		childToDeactivate.SetActive(false);
	}
	// Use this for initialization
	void Start ()
	{
		childToDeactivate.SetActive(false);
	}
}
