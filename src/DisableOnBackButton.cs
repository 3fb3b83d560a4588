using UnityEngine;

public class DisableOnBackButton : MonoBehaviour
{
	public GameObject disableMe;
	
	// Use this for initialization
	void Start ()
	{}

	// Update is called once per frame
	void Update ()
	{
		// The Android back button maps to Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			disableMe.SetActive(false);
		}
	}
}
