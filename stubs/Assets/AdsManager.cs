/*
 * Stand-in for the ad service's AdsManager, which is not rebuilt here: ShowAds only logs that an
 * ad was asked for.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public void ShowAds () {
		Debug.Log("ad asked for");
	}
}
