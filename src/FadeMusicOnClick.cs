/*
 * On click, fades the referenced object's audio to zero volume at normal pitch over 0.25 seconds.
 */
using UnityEngine;

public class FadeMusicOnClick : MonoBehaviour {

	public GameObject musicToFade;
	void OnClick() {
		iTween.AudioTo(musicToFade, 0, 1, .25f);
	}
}
