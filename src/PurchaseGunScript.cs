/*
 * Runs an in-level gun panel. setGunData slides the panel in from the right, shows prices from
 * Constant.GunsPrice and caches saved gold in totalGold. It also gives sprite 4 to the button of
 * each gun whose stored purchase string matches its name. Each gun handler then works in two modes
 * keyed on that sprite: a button without sprite 4 buys the gun if the cached gold covers the
 * price, and one with sprite 4 equips it on PlayerControlScript and closes the panel through
 * HUDScript. Purchases go through purchaseGunAndUpdateText, and the Next button spends fuel and
 * hands off to TopBarScript, whose setGameData loads the level.
 */
using UnityEngine;
using System.Collections;

public class PurchaseGunScript : MonoBehaviour {

	public GameObject Panel;
	public GameObject PurchaseEnergyDialog;
	public TextMesh totalCashText;
    public tk2dTextMesh knifeGunPrice, bubbleGunPrice, pistolGunPrice, gernadeGunPrice, shotGunPrice;
    public GameObject txtBullets;
	public TextMesh knifeGunCount,bubbleGunCount,pistolGunCount,gernadeGunCount,shotGunCount;

	public GameObject DialogPanel,NextButton;
	public GameObject knifeGunButton, bubbleGunButton, pistolGunButton, gernadeGunButton, shotGunButton;

	PlayerControlScript PlayerScript;

	/// <summary>
	/// Indexed by gun: 0 knife, 1 bubble gun, 2 pistol, 3 grenade, 4 shotgun, matching the indices
	/// the handlers pass to purchaseGunAndUpdateText.
	/// </summary>
	int[] GunsPrice ;
	/// <summary>
	/// Filled only in setGunData, so the purchase handlers need setGunData to have run first.
	/// </summary>
	int totalGold;
	
    public GameObject SelectedGun;
	// Use this for initialization
	void Start () {
        PlayerScript = GameObject.FindGameObjectWithTag("PlayerScript").GetComponent<PlayerControlScript>();
    }
    void Awake()
    {
    }

	public void setGunData()
	{
        Debug.Log("in upgrae");
        // setting panel from right to center
        StartCoroutine(startAnimation());
        // Looked up again so PlayerScript is set even when setGunData is called before Start has
        // run.
        PlayerScript = GameObject.FindGameObjectWithTag("PlayerScript").GetComponent<PlayerControlScript>();
		GunsPrice = Constant.GunsPrice;
		GA.Log ("Level"+Constant.CURRENT_LEVEL+":Upgrade");
		totalGold = PreferenceManager.GetGameGold();
		bubbleGunPrice.text = GunsPrice[1]+"";
		pistolGunPrice.text = GunsPrice[2]+"";
		gernadeGunPrice.text = GunsPrice[3]+"";
		shotGunPrice.text = GunsPrice[4]+"";
		// Records the knife as purchased on every opening, before the ownership checks below read
		// purchases back.
		PreferenceManager.setPurchasedGunItem (Constant.Guns.KnifeGun);
      
        // Sprite id 4 is the state every handler tests to tell an owned gun from one still for
        // sale.
        if (PreferenceManager.getPurchasedGunItem(Constant.Guns.ShotGun).Equals(Constant.Guns.ShotGun.ToString()))
        {
            shotGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
        }


        if (PreferenceManager.getPurchasedGunItem (Constant.Guns.KnifeGun).Equals (Constant.Guns.KnifeGun.ToString ())) {
			knifeGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
		}
		
		
		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.BubbleGun).Equals (Constant.Guns.BubbleGun.ToString ())) {
			bubbleGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
		}

		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.Pistol).Equals (Constant.Guns.Pistol.ToString ())) {
			pistolGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
		}
        
		if (PreferenceManager.getPurchasedGunItem (Constant.Guns.Gernade).Equals (Constant.Guns.Gernade.ToString ())) {
			gernadeGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
		}
    }
    IEnumerator startAnimation()
    {
        // The panel first jumps 740 units right, and the tween target is taken from that new
        // position minus 740, so it slides back to where it started within 0.5 seconds; x 0 jumps
        // to 740 and then moves back to 0.
        Panel.transform.position = new Vector3(Panel.transform.position.x + 740, Panel.transform.position.y, Panel.transform.position.z);
        iTween.MoveTo(Panel, new Vector3(Panel.transform.position.x - 740, Panel.transform.position.y, Panel.transform.position.z), 0.5f);
        yield return new WaitForSeconds(0.5f);

    }
	public void DialogYesBtnAction()
	{
		Constant.Current_Scene = Constant.Scenes.Store;
		Application.LoadLevel (Constant.SceneNames.Store);
	}

	public void nextbuttonPressed()
	{
		// When fuel is left, one unit is spent and fromStoreToGamePlay is set before setGameData,
		// because TopBarScript.setGameData clears that flag and, while it is set, animates the
		// fuel bar and then loads the scene named from CURRENT_EPISODE and CURRENT_LEVEL.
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
	public void PurchaseEnergyDialogYesBtnAction()
	{
		// Checks freshly saved gold, not the cached totalGold, against the 10-gold refill price;
		// both are lowered so later purchases in this panel see the spend.
		if(PreferenceManager.GetGameGold() >= 10)
		{
			PreferenceManager.addGameGold(-10);
			totalGold = totalGold - 10;
			PreferenceManager.setFuelValue(1);
            FuelManager.FillFuel();
			PurchaseEnergyDialog.SetActive(false);
			GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		}else
		{
			// The same DialogPanel shown for unaffordable guns opens here, and its Yes action
			// loads the store scene.
			DialogPanel.SetActive(true);
		}
	}
	public void PurchaseEnergyDialogNoBtnAction()
	{
			PurchaseEnergyDialog.SetActive(false);
	}
	public bool checkIfEnergyEnough()
	{
		// Only fuel of 0 or below counts as empty, so a value of 0.01 still lets the player start.
		if(PreferenceManager.getFuelValue() <= 0)
		{
			return false;
		}
		return true;
	}
	public void DialogNoBtnAction()
	{
		DialogPanel.SetActive(false);
	}


	/// <summary>
	/// A first tap on an unowned knife buys it and turns its button to sprite 4; only a later tap
	/// equips it, setting the gun type, sprites and remaining-shot text from KnifeGun before
	/// closing the panel.
	/// </summary>
	void purchaseKnifeGun()
	{
        if (knifeGunButton.transform.GetComponent<tk2dSprite>().spriteId != 4)
        {
            // totalGold is the copy cached when the panel opened, lowered by each purchase, not a
            // fresh read of saved gold.
            if (GunsPrice[0] <= totalGold)
            {
                purchaseGunAndUpdateText(0, Constant.Guns.KnifeGun);
                knifeGunCount.text = PreferenceManager.getPurchasedGunItem(Constant.Guns.KnifeGun);
                knifeGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
            }
            else
            {
                DialogPanel.SetActive(true);
            }
        }
        else {
            PlayerScript.gunType = Constant.Guns.KnifeGun;
            SelectedGun.GetComponent<tk2dSprite>().SetSprite(15);
            GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(32);
            // Remaining shots are maxShots minus shotCounter, so 10 and 3 show 7.
            txtBullets.GetComponent<TextMesh>().text = (PlayerScript.GetComponent<KnifeGun>().maxShots - PlayerScript.GetComponent<KnifeGun>().shotCounter).ToString();
            HidePanels();
        }


        // Runs after either branch, including a purchase that failed for lack of gold.
        PlayerScript.setLaserePosition();
    }


	void purchaseBubbleGun()
	{ 
		Debug.Log(bubbleGunButton.transform.GetComponent<tk2dSprite>().spriteId);
		if (bubbleGunButton.transform.GetComponent<tk2dSprite>().spriteId != 4) {
			if (GunsPrice [1] <= totalGold) {
				purchaseGunAndUpdateText (1, Constant.Guns.BubbleGun);
				bubbleGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.BubbleGun);
				bubbleGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
				

                // The tutorial advances only when a TutorialHandler is present, tutorial 2 is not
                // marked played and the handler is on level 2; buying moves it to step 2, and
                // equipping below moves it to step 3.
                if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(2) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 2) {
					GameObject.FindGameObjectWithTag ("TutorialHandler").GetComponent<TutorialHandler> ().moveNext (2);

				}
			
			} else {
				DialogPanel.SetActive (true);
			}
		}else{
				if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(2) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 2) {
					
					GameObject.FindGameObjectWithTag ("TutorialHandler").GetComponent<TutorialHandler> ().moveNext (3);
				}
			SelectedGun.GetComponent<tk2dSprite>().SetSprite(8);
			PlayerScript.gunType = Constant.Guns.BubbleGun;
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(28);
			txtBullets.GetComponent<TextMesh>().text = (PlayerScript.GetComponent<BaloonGun>().maxBullets - PlayerScript.GetComponent<BaloonGun>().counterBullet).ToString();
			HidePanels();
		}
		PlayerScript.setLaserePosition ();
	}

	void pistolGun()
	{
		if (pistolGunButton.transform.GetComponent<tk2dSprite>().spriteId != 4) {
			if(GunsPrice[2] <= totalGold)
			{
				purchaseGunAndUpdateText(2,Constant.Guns.Pistol);
				pistolGunCount.text = PreferenceManager.getPurchasedGunItem(Constant.Guns.Pistol);
				pistolGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
			}else{
				DialogPanel.SetActive(true);
			}
		}
		else{
			SelectedGun.GetComponent<tk2dSprite>().SetSprite(3);
			PlayerScript.gunType = Constant.Guns.Pistol;
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(29);
			txtBullets.GetComponent<TextMesh>().text = (PlayerScript.GetComponent<Pistol>().maxBullets -PlayerScript.GetComponent<Pistol>().counterBullet).ToString();
			HidePanels();
		}
		PlayerScript.setLaserePosition ();
	}

	
	void gernadeGun()
	{
		if (gernadeGunButton.transform.GetComponent<tk2dSprite>().spriteId != 4) {
			if (GunsPrice [3] <= totalGold) {
				purchaseGunAndUpdateText (3, Constant.Guns.Gernade);
				gernadeGunCount.text = PreferenceManager.getPurchasedGunItem (Constant.Guns.Gernade);
				gernadeGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;


                // Same tutorial gating as the bubble gun, keyed on tutorial and level 5.
                if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(5) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 5) {
					GameObject.FindGameObjectWithTag ("TutorialHandler").GetComponent<TutorialHandler> ().moveNext (2);

				}
			
			} else {
				DialogPanel.SetActive (true);
			}
		} else{

            if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(5) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 5) {
				
					GameObject.FindGameObjectWithTag ("TutorialHandler").GetComponent<TutorialHandler> ().moveNext (3);
			}
						
					SelectedGun.GetComponent<tk2dSprite>().SetSprite(7);
					PlayerScript.gunType = Constant.Guns.Gernade;
					GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(33);
					txtBullets.GetComponent<TextMesh>().text = (PlayerScript.GetComponent<GrenadeGun>().maxBullets - PlayerScript.GetComponent<GrenadeGun>().counterBullet).ToString();
					HidePanels();
		}
		PlayerScript.setLaserePosition ();
	}

    void shotGun()
    {
        if (shotGunButton.transform.GetComponent<tk2dSprite>().spriteId != 4)
        {
            if (GunsPrice[4] <= totalGold)
            {
                purchaseGunAndUpdateText(4, Constant.Guns.ShotGun);
                shotGunCount.text = PreferenceManager.getPurchasedGunItem(Constant.Guns.ShotGun);
                shotGunButton.transform.GetComponent<tk2dSprite>().spriteId = 4;
            }
            else
            {
                DialogPanel.SetActive(true);
            }
        }
        else
        {
            // Equipping the shotgun sets the sprites and gun type but writes no bullet count to
            // txtBullets.
            SelectedGun.GetComponent<tk2dSprite>().SetSprite(10);

            GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(31);

            PlayerScript.gunType = Constant.Guns.ShotGun;
            HidePanels();
        }
        PlayerScript.setLaserePosition();
    }

    /// <summary>
    /// Saved gold is lowered before TopBarScript.setGameData, which reads GetGameGold for its
    /// display, and the cached totalGold drops too so the next affordability check sees the spend;
    /// 500 gold buying a gun priced 200 leaves 300 in both.
    /// </summary>
    void purchaseGunAndUpdateText(int i,Constant.Guns gun)
	{
		totalGold = totalGold - GunsPrice[i];
		PreferenceManager.addGameGold(-GunsPrice[i]);
		GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		PreferenceManager.setPurchasedGunItem(gun);
	}

	void BackButtonPressed()
	{
		Application.LoadLevel(Constant.SceneNames.Level_Select);
	}

	/// <summary>
	/// Closing the panel is handed to the HUD object's BackPressedInLevelPlay.
	/// </summary>
	void HidePanels()
	{
        GameObject.Find("HUD").GetComponent<HUDScript>().BackPressedInLevelPlay();
    }
}
