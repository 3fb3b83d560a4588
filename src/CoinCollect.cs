/*
 * When the Player-tagged object enters this trigger, spawns a pickup effect, adds one to the saved
 * coin count, raises onCoinCollected and destroys the coin.
 */
using UnityEngine;

public class CoinCollect : MonoBehaviour
{
	public GameObject coinCollectPrefab;
	
	public delegate void coinCollectHandler(bool coinCollected);
	public static event coinCollectHandler onCoinCollected;
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Instantiate(coinCollectPrefab, transform.position, Quaternion.identity);
			int coinNum = PlayerPrefs.GetInt("coinNum",0);
			PlayerPrefs.SetInt("coinNum",coinNum+1);
			onCoinCollected(true);
			Destroy(gameObject);
		}
	}
}
