/*
 * Silences the referenced object's audio on Start and every frame while enabled, then plays it
 * again when disabled.
 */
using UnityEngine;

public class DisableToStartMusic : MonoBehaviour {

    public GameObject levelManagerRef;

    void Start()
    {
        levelManagerRef.audio.Stop();
    }

	// Update is called once per frame
	void Update () {
        levelManagerRef.audio.Stop();
	}

    void OnDisable()
    {
        levelManagerRef.audio.Play();
    }
}
