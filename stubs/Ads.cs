// Stand-in for the ad networks (Chartboost and AdColony): no ad is ever shown.
using UnityEngine;

public class ChartboostManager : MonoBehaviour
{
	public bool showedInterstitial;

	/// <summary>
	/// Shows no ad: it prints that an interstitial was asked for.
	/// </summary>
	public void ShowInterstitial()
	{
		Debug.Log("Chartboost stand-in: an interstitial was asked for");
		showedInterstitial = true;
	}
}

public enum ADCVideoZoneType { None, Interstitial, V4VC }
