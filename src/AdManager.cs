/*
 * Wraps ad display behind static methods and holds the game's ad, sharing and placement constants
 * along with shared ad flags. Banners and interstitials go through the Google Mobile Ads
 * BannerView and InterstitialAd kept in static fields. The show and load paths check AdsRemoved,
 * which is persisted in PlayerPrefs. Callers must run loadBanner before showAdmob or hideAdmob,
 * and RequestAdMobInterstitial before showing an interstitial, because both fields start null. The
 * lower-case wrappers catch and discard all exceptions, so failures there are silent.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager {


	public const string PACKAGE_NAME = "com.zalnoro.santa.doctor.kids";
	public static bool Islaunched = false;
	// TapJoy
	public const string TAPJOY_APP_SECRET_KEY="YOUR_TAPJOY_APP_SECRET_KEY";
	public const string TAPJOY_APP_ID="YOUR_TAPJOY_APP_ID";
	public static bool TAPJOY_INIT = false;
	// FB
	public const string FB_SCREENSHOT ="screenshot1.png";
	public const string FB_GAMELINK ="https://play.google.com/store/apps/details?id=com.zalnoro.princess.beauty.salon";
	public const string FB_GAMENAME ="Doctor Story Kids";
	public const string FB_GAMEPIC="";
	public const string FB_CAPTION="";
	public const string FB_LIKE="https://www.facebook.com";
	
	public const int TOTAL_PATIENT = 4;
	// rate us
	public static bool isRateUsShowing = false;
	//chartboost
	public const string CB_APPID="YOUR_CHARTBOOST_APP_ID";
	public const string CB_APPSIGNATURE="YOUR_CHARTBOOST_APP_SIGNATURE";
	//ad banner
	public const string AdMob_BannerAd="YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string AdMob_AllInterstitial="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	public const string ADMOB_PUBID="YOUR_ADMOB_PUBLISHER_ID";
	public const string PH_GAMELAUNCH="game_launch"; 
	public const string PH_GAMERESUME="game_resume";
	public const string PH_GAMEMAINMENU="main_menu";
	public const string PH_GAMELEVELCOMPLETE="level_complete";
	public const string PH_STOREOPEN="store_open";
	
	public static int[] Character_Array= {10, 9, 0, 11};


	public static bool areAdsInit = false;
	public static bool isAdmobCalled = false;
	public static bool isBannerLoaded = false;
	public static int AD_COUNT = 0;

	public static bool areAdsInitialized = false;
	// ad banner
	public static bool isMoboqoLoaded = false;
	public const string TAG_MOPUB = "mopub";
	public const int MOBOQOADUNITID_ANDROID = 442812;
	public const int MOBOQOADUNITID_IOS = 442814;
	public const int MOBOQO_DIVIDER = 4;

	// lead bolt
	public const string LB_BANNDERAD_ID = "YOUR_LEADBOLT_BANNER_AD_ID";
	public const string LB_NOTIFICATION_ID = "YOUR_LEADBOLT_NOTIFICATION_ID";
	public const int LB_DIVIDER = 3;

	// airpush
	public const string AIRPUSH_APIKEY ="YOUR_AIRPUSH_API_KEY";
	//for airpush ..
	public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;
	public const int PLATFORM = 0; // default - android (at default android IDs are used in Airpush addon to show Ads)

	public static bool isExitPressed = false;
	public static bool showInterstatialWhenLoaded = false;

	//mopub
	public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	
	public const string PH_ADTAG ="mopub";

	/// <summary>
	/// Searches for the scene object tagged "UpsightManager" on every access and returns its
	/// UpsightAdmanager component. Nothing is cached, so each ShowPHContent call repeats the
	/// search, and it fails if no object carries that tag.
	/// </summary>
	public static UpsightAdmanager upSightAdmanager{
		get{
			return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
		}
	}

	/// <summary>
	/// Shared by the request, show and hide methods. It stays null until RequestAdmobBanner has run
	/// while ads were not removed; interstitial below follows the same rule with
	/// RequestAdMobInterstitial.
	/// </summary>
	private static BannerView bannerView;
	private static InterstitialAd  interstitial;

	/// <summary>
	/// Only a stored value of 1 counts as removed. The setter writes 1 whatever value is assigned,
	/// so assigning false does not bring ads back.
	/// </summary>
	public static bool AdsRemoved {
		get{return PlayerPrefs.GetInt (PreferenceManager.SharedPreference.ADS_REMOVED, 0) == 1;}
		set{PlayerPrefs.SetInt (PreferenceManager.SharedPreference.ADS_REMOVED, 1);}
	}

	public static void cacheChartBoost(){
	}

	/// <summary>
	/// Each call builds a new bottom banner and overwrites bannerView with it, so later Show and
	/// Hide calls act on the newest banner.
	/// </summary>
	public static void RequestAdmobBanner() {
		if(!AdsRemoved){
			// Create a 320x50 banner at the bottom of the screen.
			bannerView = new BannerView(AdManager.AdMob_BannerAd,
		                            AdSize.Banner,
		                            AdPosition.Bottom);
			
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the banner with the request.
			bannerView.LoadAd(request);
		}
	}
	public static void ShowAdmobBanner() {
		
		if(!AdsRemoved){
			
			Debug.Log("BannerShow");
			// bannerView is null if no banner was ever requested; callers reach this through
			// showAdmob, whose catch absorbs that case.
			bannerView.Show();
		}
	}
	
	public static void HideAdmobBanner() {
		bannerView.Hide();
	}
	
	/// <summary>
	/// Destroys any previous interstitial before creating its replacement, so the field holds at
	/// most one instance.
	/// </summary>
	public static void RequestAdMobInterstitial() {
		if(!AdsRemoved){
			if(interstitial != null)
			{
				interstitial.Destroy();
			}
			interstitial = new InterstitialAd(AdManager.AdMob_AllInterstitial);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
			
			Debug.Log("RequestAdMobInterstitial");
		}
	}
	public static void ShowAdmobInterstitial() {
		
		if(!AdsRemoved){
			
			// If the ad has not finished loading, nothing is shown on this call. A fresh request
			// is started instead so that a later call can show it.
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
				Debug.Log("ShowAdmobInterstitial");
			}
			else
			{
				RequestAdMobInterstitial();
			}
		}
	}
	public static void showChartBoost(){
		

	}

	public static void initTapJoy(){
		if(!AdsRemoved){
			TapjoyPluginAndroid.RequestTapjoyConnect(TAPJOY_APP_ID,TAPJOY_APP_SECRET_KEY);
		}
	}
	// TapJoy Game activity engagement
	public static void TapJoyEngagement(GameState gameState){
	}


	public static void loadBanner(){
		if(!AdsRemoved){
			try 
			{
			// The flag is set before the request runs, so it reads true even when
			// RequestAdmobBanner throws and the exception is swallowed below.
			isBannerLoaded = true;
			RequestAdmobBanner();
			}
				catch
			{}
		}
	}
	public static void showAdmob() {
		Debug.Log("Constants,adsremoves");
		Debug.Log(AdsRemoved);
		if(!AdsRemoved){
			try 
			{
			ShowAdmobBanner();
			}
				catch
			{}
		}
	}


	/// <summary>
	/// Unlike the show wrappers, this does not check AdsRemoved, which lets InAppHandler hide the
	/// banner straight after the ad-removal purchase.
	/// </summary>
	public static void hideAdmob(){
		try 
		{
		HideAdmobBanner();
		}
		catch
		{}
	}
	public static void showInterstitial() {
		if(!AdsRemoved){
			try 
			{
			ShowAdmobInterstitial();
			}
				catch
			{}
		}
	}
	/// <summary>
	/// Hands the placement tag to the tagged UpsightAdmanager, which requests that placement and
	/// shows it.
	/// </summary>
	public static void ShowPHContent(string tag){
		if (!AdsRemoved) {
			Debug.Log("showing PH tag : " + tag);
			upSightAdmanager.SendContentRequest (tag);
		}
	}
	
	/// <summary>
	/// Both Mopub-named methods drive the Google Mobile Ads interstitial. The load path relies on
	/// the AdsRemoved check inside RequestAdMobInterstitial.
	/// </summary>
	public static void LoadMopubInterstitial(){
		try 
		{
			RequestAdMobInterstitial();
		}
		catch
		{}
	}
	public static void ShowMopubInterstitial(){
		if(!AdsRemoved){
			try 
			{
			ShowAdmobInterstitial();
			}
				catch
			{}
		}
	}
}
