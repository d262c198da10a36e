/*
 * Runs the store-scene gun shop. Start slides the panel in, fills prices, caches saved gold in
 * totalGold and hides the buttons of guns whose stored purchase string matches their name. Each
 * buy handler charges the price through purchaseGunAndUpdateText when the cached gold covers it
 * and then hides its button, or opens DialogPanel otherwise; guns are only bought here, never
 * equipped. The energy dialog and Next button spend fuel or gold, and TopBarScript then loads the
 * level.
 */
using UnityEngine;
using System.Collections;

public class StorePurchaseGunScript : MonoBehaviour {

    
    public GameObject Panel;
	public GameObject PurchaseEnergyDialog;
	public TextMesh totalCashText;
    public tk2dTextMesh knifeGunPrice, bubbleGunPrice, pistolGunPrice, gernadeGunPrice, shotGunPrice;
    public TextMesh knifeGunCount, bubbleGunCount, pistolGunCount, gernadeGunCount, shotGunCount;

    public GameObject DialogPanel,NextButton;
	public GameObject knifeGunButton,bubbleGunButton,pistolGunButton,gernadeGunButton,shotGunButton;

	int[] GunsPrice ;
	int totalGold;	
    void Start () {
        
        StartCoroutine(startAnimation());
        GunsPrice = Constant.GunsPrice;
		GA.Log ("Level"+Constant.CURRENT_LEVEL+":Upgrade");
		// isLevelSelected is consumed once: it is cleared here, so the Next button shows only on
		// the first load after a level is chosen.
		if(Constant.isLevelSelected == true)
		{
			Constant.isLevelSelected = false;
			NextButton.SetActive(true);
		}
		Constant.Current_Scene = Constant.Scenes.UpgradeScene;
		// Cached once here; each purchase lowers it in step with saved gold.
		totalGold = PreferenceManager.GetGameGold();
		bubbleGunPrice.text = GunsPrice[1]+"";
		pistolGunPrice.text = GunsPrice[2]+"";
		gernadeGunPrice.text = GunsPrice[3]+"";
		shotGunPrice.text = GunsPrice[4]+"";



		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.ShotGun).Equals (Constant.Guns.ShotGun.ToString ())) {
			shotGunButton.SetActive(false);
		}
		
		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.BubbleGun).Equals (Constant.Guns.BubbleGun.ToString ())) {
			bubbleGunButton.SetActive(false);
		}

		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.Pistol).Equals (Constant.Guns.Pistol.ToString ())) {
			pistolGunButton.SetActive(false);
		}

		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.Gernade).Equals (Constant.Guns.Gernade.ToString ())) {
			gernadeGunButton.SetActive(false);
		}
	}

    IEnumerator startAnimation()
    {
        // There is no initial jump here: the panel moves 740 units left of its scene position,
        // with z forced to -2, over one second.
        iTween.MoveTo(Panel, new Vector3(Panel.transform.position.x - 740, Panel.transform.position.y, -2f), 1f);
        yield return new WaitForSeconds(1f);       
    }
	public void DialogYesBtnAction()
	{
		Constant.Current_Scene = Constant.Scenes.Store;
		Application.LoadLevel (Constant.SceneNames.Store);
	}

	public void nextbuttonPressed()
	{
		if(checkIfEnergyEnough())
		{
			FuelManager.UseFuel();
			Constant.fromStoreToGamePlay = true;
			GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		}else
		{
			PurchaseEnergyDialog.SetActive(true);
		}
	}
	public bool checkIfEnergyEnough()
	{
		// Fuel at or below 0.1 counts as empty, so 0.1 blocks the start while 0.11 allows it.
		if(PreferenceManager.getFuelValue() <= 0.1)
		{
			return false;
		}
		return true;
	}
	public void PurchaseEnergyDialogYesBtnAction()
	{
		if(PreferenceManager.GetGameGold() >= 10)
		{	
			PreferenceManager.addGameGold(-10);
			totalGold = totalGold - 10;
			// The refill sets stored fuel to 1 and refreshes the top bar, and the cached totalGold
			// drops by 10 to match the saved spend.
			PreferenceManager.setFuelValue(1f);
			PurchaseEnergyDialog.SetActive(false);
			GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		}else
		{
			DialogPanel.SetActive(true);
		}
	}
	public void PurchaseEnergyDialogNoBtnAction()
	{
			PurchaseEnergyDialog.SetActive(false);
	}
	public void DialogNoBtnAction()
	{
		DialogPanel.SetActive(false);
	}


	/// <summary>
	/// There is no ownership check here: a bought gun is kept from a second purchase only by hiding
	/// its button.
	/// </summary>
	void purchaseKnifeGun()
	{ 
		if (GunsPrice [0] <= totalGold) {
			purchaseGunAndUpdateText (0, Constant.Guns.KnifeGun);
			knifeGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.KnifeGun);
			knifeGunButton.SetActive (false);
		} else {
			DialogPanel.SetActive (true);
		}
	}

	void purchaseBubbleGun()
	{ 
		if (GunsPrice [1] <= totalGold) {
			purchaseGunAndUpdateText (1, Constant.Guns.BubbleGun);
			bubbleGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.BubbleGun);
			bubbleGunButton.SetActive (false);
		} else {
			DialogPanel.SetActive (true);
		}
	}
	

	void pistolGun()
	{
		if (GunsPrice [2] <= totalGold) {
			purchaseGunAndUpdateText (2, Constant.Guns.Pistol);
			pistolGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.Pistol);
			pistolGunButton.SetActive (false);
		} else {
			DialogPanel.SetActive (true);
		}
	}

	
	void gernadeGun()
	{
		if (GunsPrice [3] <= totalGold) {
			purchaseGunAndUpdateText (3, Constant.Guns.Gernade);
			gernadeGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.Gernade);
			gernadeGunButton.SetActive (false);
		} else {
			DialogPanel.SetActive (true);
		}
	}

	void shotGun()
	{
		if (GunsPrice [4] <= totalGold) {
			purchaseGunAndUpdateText (4, Constant.Guns.ShotGun);
			shotGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.ShotGun);
			shotGunButton.SetActive (false);
		} else {
			DialogPanel.SetActive (true);
		}
	}

	void purchaseGunAndUpdateText(int i,Constant.Guns gun)
	{
		// Saved gold is lowered before setGameData so the top bar reads the new amount.
		totalGold = totalGold - GunsPrice[i];
		PreferenceManager.addGameGold(-GunsPrice[i]);
		GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		PreferenceManager.setPurchasedGunItem(gun);

	}

	void BackButtonPressed()
	{
		Application.LoadLevel(Constant.SceneNames.Level_Select);
	}

	
}
