/*
 * Drives Google Play in-app billing through the GoogleIAB plugin. Start keeps the object across
 * scene loads and initializes billing once, guarded by a static flag. OnEnable subscribes handlers
 * to the billing events and OnDisable removes them, so callbacks reach only enabled instances.
 * When billing is supported, the products are queried. purchasItem starts a purchase, and the
 * success handler matches the product ID, consumes currency packs, credits coins or gold through
 * PreferenceManager, and raises CashPurchased or GoldPurchased. The ad-removal product instead
 * sets AdManager.AdsRemoved, hides the banner and raises AdStatusRecieved.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InAppHandler : MonoBehaviour {

	private static bool initialized = false;
	public static bool areAdsDisabled;

	public static event System.Action<bool> AdStatusRecieved;
	public static event System.Action<int> CashPurchased;
	public static event System.Action<int> GoldPurchased;
	public static event System.Action ContinuePurchased;
	public static event System.Action AirstrikePurchased;
	private HUDScript mHud;

	public void Start()
	{
		// The existing InAppHandler instances are gathered, but the loop body is empty, so this
		// lookup has no effect on the rest of Start.
		InAppHandler[] gos = (InAppHandler[])FindObjectsOfType(typeof(InAppHandler));
		foreach (InAppHandler go in gos) {
		}
		DontDestroyOnLoad(this);
		initialize();
	}

	/// <summary>
	/// The first call passes the license key to GoogleIAB.init and sets the static flag; later
	/// calls only log. Because the flag is static, a second InAppHandler's Start does not
	/// initialize billing again.
	/// </summary>
	public static void initialize(){

		if (!initialized) {
			var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

			GoogleIAB.init(key);
			initialized = true;
		} else 
			Debug.Log("InApp Already initialized.");
	}

	void OnEnable()
	{
		// Subscribes to its own static AdStatusRecieved event, so each enabled instance logs the
		// status when the ad-removal purchase raises it.
		AdStatusRecieved += AdStatus;
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	private void AdStatus(bool status){
		MonoBehaviour.print ("Ad Status = "+ status);
	}

	/// <summary>
	/// Must mirror OnEnable exactly. Every += needs its -= here, or a disabled or destroyed handler
	/// would stay attached to the static plugin events.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		AdStatusRecieved -= AdStatus;
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	#region event listeners

	/// <summary>
	/// Runs once billing support is reported. It queries the ad-removal product, six gold packs and
	/// five cash packs, and the results arrive in queryInventorySucceededEvent, which only logs
	/// them.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		var skus = new string[] { "szs.noad","szs.10bars","szs.50bars","szs.100bars","szs.200bars","szs.500bars","szs.750bars","szs.250cash","szs.500cash","szs.1000cash","szs.2500cash","szs.5000cash " };
		GoogleIAB.queryInventory( skus );
	}

	/// <summary>
	/// Queries only the ad-removal product. The result goes to queryInventorySucceededEvent, which
	/// logs it and does not change AdsRemoved.
	/// </summary>
	public void restorePurchase()
	{
		var skus = new string[] { "szs.noad"};
		GoogleIAB.queryInventory( skus );
	}

	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
	}

	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}

	/// <summary>
	/// Each if is tested against productId on its own. A match consumes the product so it can be
	/// bought again, credits the amount and raises the event. For example, "szs.500cash" adds 500
	/// coins and invokes CashPurchased with 500.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if(purchase.productId.Equals("szs.250cash") ){

			GoogleIAB.consumeProduct( "szs.250cash");
			PreferenceManager.addGameCoins(250);
			CashPurchased.Invoke(250);
		}

		if(purchase.productId.Equals("szs.500cash") ){
			GoogleIAB.consumeProduct( "szs.500cash");
			PreferenceManager.addGameCoins(500);
			CashPurchased.Invoke(500);
		}

		if(purchase.productId.Equals("szs.1000cash") ){
			GoogleIAB.consumeProduct( "szs.1000cash");
			PreferenceManager.addGameCoins(1000);
			CashPurchased.Invoke(1000);
		}

		if(purchase.productId.Equals("szs.2500cash") ){
			GoogleIAB.consumeProduct( "szs.2500cash");
			PreferenceManager.addGameCoins(2500);
			CashPurchased.Invoke(2500);
		}

		if(purchase.productId.Equals("szs.5000cash ") ){
			GoogleIAB.consumeProduct( "szs.5000cash ");
			PreferenceManager.addGameCoins(5000);
			CashPurchased.Invoke(5000);
		}

		if(purchase.productId.Equals("" )){
			GoogleIAB.consumeProduct( "");
			PreferenceManager.addGameCoins(0);
			CashPurchased.Invoke(0);
		}

		if(purchase.productId.Equals("szs.10bars") ){
			GoogleIAB.consumeProduct( "szs.10bars");
			PreferenceManager.addGameGold(10);
			GoldPurchased.Invoke(10);
		}
		if(purchase.productId.Equals("szs.50bars") ){
			GoogleIAB.consumeProduct( "szs.50bars");
			PreferenceManager.addGameGold(50);
			GoldPurchased.Invoke(50);
		}
		if(purchase.productId.Equals("szs.100bars") ){
			GoogleIAB.consumeProduct( "szs.100bars");
			PreferenceManager.addGameGold(100);
			GoldPurchased.Invoke(100);
		}
		if(purchase.productId.Equals("szs.200bars") ){
			GoogleIAB.consumeProduct( "szs.200bars");
			PreferenceManager.addGameGold(200);
			GoldPurchased.Invoke(200);
		}
		if(purchase.productId.Equals("szs.500bars") ){
			GoogleIAB.consumeProduct( "szs.500bars");
			PreferenceManager.addGameGold(500);
			GoldPurchased.Invoke(500);
		}
		if(purchase.productId.Equals("szs.750bars") ){
			GoogleIAB.consumeProduct( "szs.750bars");
			PreferenceManager.addGameGold(750);
			GoldPurchased.Invoke(750);
		}

		// The ad-removal product is never consumed, so it stays owned. The flag is persisted
		// through the AdsRemoved setter and also mirrored in the static areAdsDisabled.
		if(purchase.productId.Equals("szs.noad")){
			AdManager.AdsRemoved = true;
			AdManager.hideAdmob();
			AdStatusRecieved.Invoke(true);
			areAdsDisabled = true;
		}

	}

	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		// Detection depends on the error text containing this exact phrase.
		if( error.Contains( "Item Already Owned" ) ) {
			Debug.Log( "Item Already Owned, now querying" );
			// query the owned items so we can store the orderId. This ensures we have the
			// orderId so we can properly call consumePurchase
			GoogleIAB.queryInventory( new string[] { "szs.noad" } );
		}
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}

	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

	#endregion
	public void Purchase_AdRemoval() {
		purchasItem ("szs.noad");
	}

	/// <summary>
	/// Logs an analytics event naming the current level, then starts the purchase. The outcome
	/// arrives through the event handlers above, not as a return value.
	/// </summary>
	public void purchasItem(string itemID) {

		GA.Log ("Level"+Constant.CURRENT_LEVEL+":IAP");
		GoogleIAB.purchaseProduct(itemID);
	}
	public void consumeProduct(string itemID) {
		GoogleIAB.consumeProduct( itemID);
	}

	/// <summary>
	/// Consumes Google Play's reserved test product so a test purchase can be repeated.
	/// </summary>
	public void cosumeAdTest() {
		GoogleIAB.consumeProduct( "android.test.purchased");
	}

}
