/*
 * Pickup that, when a Player-tagged collider enters its trigger, increments the saved missile
 * count, shows it on the missile button label, spawns a collect effect and destroys itself.
 */
using UnityEngine;

public class MissileCollect : MonoBehaviour {

    public GameObject missileCoinCollectPrefab;
    private UILabel missileLabel;

    void OnEnable()
    {
        missileLabel = GameObject.Find("MissileButton/Label").GetComponent<UILabel>();

        // Keeps the pickup at least at height 1, e.g. enabled at y 0.3 it moves to y 1 with x and
        // z unchanged.
        if (transform.position.y < 1f)
            transform.position = new Vector3(transform.position.x, 1f, transform.position.z);
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The count persists under missileNum and starts from 0 when unset.
            int newMissileNum = PlayerPrefs.GetInt("missileNum", 0);
            newMissileNum++;
            PlayerPrefs.SetInt("missileNum", newMissileNum);

            missileLabel.text = newMissileNum.ToString();

            Instantiate(missileCoinCollectPrefab, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

    }
}
