/*
 * Gives the player one missile when the starship enters this trigger with none stored, saving the
 * count and showing it on the label.
 */
using UnityEngine;

public class AddAMissile : MonoBehaviour {
	public UILabel missileLabel;

    private GameObject starship;
    private string starshipName;

	void Start () {
        starship = GameObject.Find("StarShip");
        starshipName = starship.name;
	}

	void OnTriggerEnter(Collider other) {
		int missileNum = PlayerPrefs.GetInt("missileNum",0);

		// Missiles already held are left unchanged.
		if(missileNum == 0) {
            if (other.name == starshipName)
            {
                PlayerPrefs.SetInt("missileNum", 1);
                missileNum = 1;
                missileLabel.text = missileNum.ToString();
            }
		}
	}
}
