/*
 * On a collision, pushes bodies backward along their own axes. With an empty knocksMeBack list
 * only this rigidbody moves, and only when hit by the object named StarShip. Otherwise every
 * listed object moves, whatever hit this one.
 */
using UnityEngine;

public class KnockBack : MonoBehaviour {
	public GameObject[] knocksMeBack;
	GameObject starship;
	string starshipName;
	int knocksMeBackLength;
	public float forceAmt = 1000.0f;

	// Use this for initialization
	void Start () {
		starship = GameObject.Find ("StarShip");
		starshipName = starship.name;
		knocksMeBackLength = knocksMeBack.Length;
	}

	void OnCollisionEnter(Collision coli){
		if (knocksMeBackLength < 1) {
			if (coli.gameObject.name == starshipName) {
				rigidbody.AddRelativeForce (Vector3.back * forceAmt);
			} 
		} else {
			for (int i = 0; i < knocksMeBackLength; i++){
				knocksMeBack[i].rigidbody.AddRelativeForce (Vector3.back * forceAmt);
			}
		}
	}
}
