/*
 * Keeps one ad controller alive across scene loads and, unless AdManager.AdsRemoved is set,
 * requests an interstitial and creates a banner at start. Each method here only prints a log line,
 * and ShowBanner ignores its argument.
 */
using UnityEngine;
public class MopubAdController : MonoBehaviour {
	
	public const string _adUnitIdInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public const string _adUnitIdBanner = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		if(!AdManager.AdsRemoved){
			RequestInterstitialAd();
			CreateBanner();
		}
	}
	public void RequestInterstitialAd(){
		print("-------- Request Interstitial -------------");
	}
	public void ShowInterstitialAd(){
		print("-------- Show Interstitial -------------");
	}
	public void CreateBanner(){
		print("-------- Create Banner -------------");
	}
	public void ShowBanner(bool showStatus){
		print("-------- Show Banner ---------------");
	}
	public void DestroyBanner(){
		print("-------- Destroy Banner ---------------");
	}
}
