// Stand-in for the Vungle ad service, which is not here: no ad network is reached and no purchase
// key is made. PlayAd "shows" an ad for adSeconds of game time, then tells the loading screen
// that the ad has finished.
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class VungleAdStandIn : MonoBehaviour
{
	public float adSeconds = 3f;

	public virtual void PlayAd()
	{
		StartCoroutine("ShowAd");
	}

	public virtual IEnumerator ShowAd()
	{
		Debug.Log("VUNGLE STAND-IN: Showing an ad for " + adSeconds + " seconds ...");
		yield return new WaitForSeconds(adSeconds);
		PostBrutalLoadLevel.waitingForVungleAdsToFinish = false;
	}
}
