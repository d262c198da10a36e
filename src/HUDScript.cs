/*
 * Drives the in-level HUD. Start picks a random background, finds the gameplay root and the player
 * object, and shows the current gun's icon and ammo; when play resumes from another screen it also
 * restores the saved enemies, bullets and score. The button handlers move the game between states
 * by writing Constant.Current_Scene and switching panels on and off: pause, store, level fail,
 * level complete, and the energy and refill dialogs. Fuel, gold and coins are read and spent
 * through PreferenceManager, and ammo counts come from the gun components on the player object.
 * The pause, fail and complete handlers disable the SelectedGun collider, and onRetryPressed turns
 * it back on before reloading the level.
 */
using UnityEngine;
using System.Collections;


public class HUDScript : MonoBehaviour
{
    #region Attributes

    [SerializeField]
    private GameObject PausePanel;

    [SerializeField]
    private GameObject SelectedGun;
    
    [SerializeField]
    private GameObject LevelFailPanel;

    [SerializeField]
    private GameObject LevelCompletePanel;

    [SerializeField]
    private GameObject DialogPanel;

    [SerializeField]
    private GameObject GameTopbarPanel;

    [SerializeField]
    private GameObject StoreScenePanel;

    [SerializeField]
    private GameObject TopCenterObj;

    [SerializeField]
    private GameObject PurchasePanel;

    [SerializeField]
    private TextMesh txtBullets;

    [SerializeField]
    private TextMesh textLevel;
    
    [SerializeField]
    private TextMesh txtZombieCount;

    [SerializeField]
    private tk2dTextMesh purchaseText;

    //variable for the change the color of the buttons..
    private bool isKnifeGunSelected;
    private bool isBubbleGunSelected;
    private bool isPistolGunSelected;
    private bool isGernadeGunSelected;
    private bool isShotGunSelected;

    private PlayerControlScript PlayerScript;

    /// <summary>
    /// Guards startFading so that only one repeating fadeEffect runs at a time; fadeEffect clears
    /// it when its run ends.
    /// </summary>
    private bool isFading = false;

    [SerializeField]
    private GameObject TextSprite;


    /// <summary>
    /// Counts fadeEffect calls in the current run and goes back to 0 after the tenth call.
    /// </summary>
    private int fadeCount = 0;

    [SerializeField]
    private GameObject Overlay;

    private GameplayScript GPScript;

    [SerializeField]
    private GameObject bulletsRefillButton;

    public Bullet BulletPrefab;
    /// <summary>
    /// Shots used since the last refill; FireBulletButtonPressed reads it and
    /// DialogPanelYesButtonAction sets it back to 0.
    /// </summary>
    public int    counterBullet;
    public float   BULLETSPEED;
    public int maxBullets = 10;

    private bool isFireActive = true;

    #endregion

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {

        ChangeGamePlayBG();
        // Replaces the serialized TopCenterObj with the object tagged PlayerScript, which is the
        // object PlayerScript is taken from. GetBulletsForGunType and DialogPanelYesButtonAction
        // read the gun components from it, so this lookup must come before the first ammo text is
        // built.
        TopCenterObj = GameObject.FindWithTag("PlayerScript");
        Constant.totalHeadShotsCount = 0;

        GPScript = GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>();
        PlayerScript = GameObject.FindGameObjectWithTag("PlayerScript").GetComponent<PlayerControlScript>();
        // setGunSprite at the end of Start replaces this text with the gun's plain maximum, which
        // has no x prefix.
        txtBullets.text = "x" + GetBulletsForGunType(PlayerScript.gunType);
        updateHudText();
        textLevel.text = "Level : " + Constant.CURRENT_LEVEL;
        Constant.totalScore = 0;
        // The overlay covers the screen for 2 seconds, after which disableOverlay hides it.
        Overlay.SetActive(true);
        Invoke("disableOverlay", 2f);

        if (Constant.comingFromGameplay)
        {
            // Deferred with Invoke instead of called directly. It restores the saved enemies,
            // bullets and score and then clears the saved data.
            Invoke("applyOldSettings", 0.01f);
        }

        setGunSprite();
        AdManager.RequestAdMobInterstitial();

    }

    private void setGunSprite()
    {
        // Finds the icon by object name rather than through the serialized SelectedGun field. Each
        // gun type sets a sprite id and that gun's maximum ammo; a type with no case leaves both
        // unchanged.
        GameObject selectedItem = GameObject.Find("SelectedGun");

        switch(PlayerScript.gunType)
        {
            case Constant.Guns.KnifeGun: 
                {
                    selectedItem.GetComponent<tk2dSprite>().SetSprite(15);
                    txtBullets.text = PlayerScript.GetComponent<KnifeGun>().maxShots.ToString();
                    break;
                }

            case Constant.Guns.Pistol: 
                {
                    selectedItem.GetComponent<tk2dSprite>().SetSprite(3);
                    txtBullets.text = PlayerScript.GetComponent<Pistol>().maxBullets.ToString();
                    break;
                }
            case Constant.Guns.Gernade: 
                {
                    selectedItem.GetComponent<tk2dSprite>().SetSprite(7);
                    txtBullets.text = PlayerScript.GetComponent<GrenadeGun>().maxBullets.ToString();
                    break;
                }
            case Constant.Guns.BubbleGun: 
                {
                    selectedItem.GetComponent<tk2dSprite>().SetSprite(8);
                    txtBullets.text = PlayerScript.GetComponent<BaloonGun>().maxBullets.ToString();
                    break;
                }
            case Constant.Guns.ShotGun: 
                {
                    selectedItem.GetComponent<tk2dSprite>().SetSprite(10);
                    // ShotGun reads no gun component and shows 0.
                    txtBullets.text = "0";break;
                }
            default: break;

        }

    }

    private void ChangeGamePlayBG()
    {
        // Random.Range with int arguments excludes the upper bound, so randNum is 1 to 5 and
        // exactly one branch runs; for example, 3 selects sprite 28.
        int randNum = Random.Range(1,6);
        if (randNum == 1)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(23);
        }
        if (randNum == 2)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(25);
        }
        if (randNum == 3)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(28);
        }
        if (randNum == 4)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(32);
        }
        if (randNum == 5)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(34);
        }
    }

    /// <summary>
    /// Gets the bullet count.
    /// </summary>
    /// <returns>The bullet count.</returns>
    /// <param name="gun">Gun.</param>
    private int getBulletCount(Constant.Guns gun)
    {
        return 3;
    }

    /// <summary>
    /// Gets the enemy count.
    /// </summary>
    /// <returns>The enemy count.</returns>
    /// <param name="level">Level.</param>
    private int getEnemyCount(int level)
    {
        return 5;
    }

    /// <summary>
    /// Applies the old settings.
    /// </summary>
    public void applyOldSettings()
    {
        // Order matters here: enemies already killed are removed first, then the remaining enemies
        // are deactivated, then bullets and score are set. Only after all of that is the saved
        // data reset.
        GPScript.reduceTotalEnemies(Constant.GameplayData.EnemiesKilled);
        GPScript.deactivateEnemies();

        PlayerScript.setBulletsAndScore(Constant.GameplayData.BulletsLeft, Constant.GameplayData.Score);

        Constant.resetGameplayData();

        updateHudText();
    }

    /// <summary>
    /// Disables the overlay.
    /// </summary>
    private void disableOverlay()
    {
        Overlay.SetActive(false);
    }

    public void setZombieCount()
    {
        // Shows the shared Constant.AliveEnemyCount; callers must update that value before calling
        // this.
        txtZombieCount.text = Constant.AliveEnemyCount.ToString();
    }

    void Update()
    {
    }
    #region Button Listeners  

    /// <summary>
    /// Call Retry
    /// When retry button is preesed
    /// </summary>
    public void onRetryPressed()
    { 
        Constant.totalHeadShotsCount = 0;
        // Re-enables the gun icon collider that the pause, fail and complete handlers turn off.
        GameObject.Find("SelectedGun").transform.collider.enabled = true;
        if (checkIfEnergyEnough())
        {
            // Fuel is used only after the check passes, and the level is reloaded only when the
            // check passes.
            FuelManager.UseFuel();
            Constant.fromStoreToGamePlay = true;
            if (GameObject.Find("TopBar") != null)
            {
                GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
            }
            Constant.Current_Scene = Constant.Scenes.Gameplay;

            // The scene name is built from episode and level; for example, episode 1 and level 3
            // load "ep1lvl3".
            Application.LoadLevel("ep" + Constant.CURRENT_EPISODE + "lvl" + Constant.CURRENT_LEVEL);
        }
        else
        {
            PurchaseEnergyDialog.SetActive(true);
        }
    }
    
    public bool checkIfEnergyEnough()
    {
        // A fuel value of 0.1 or lower counts as empty: 0.1 returns false and 0.11 returns true.
        if (PreferenceManager.getFuelValue() <= 0.1)
        {
            return false;
        }

        return true;
    }

    public GameObject PurchaseEnergyDialog;

    public void PurchaseEnergyDialogYesBtnAction()
    {
        // Because the test is >=, a player with exactly 10 gold can buy. Fuel is set to 1, not
        // added to the current value.
        if (PreferenceManager.GetGameGold() >= 10)
        {
            PreferenceManager.addGameGold(-10);
            PreferenceManager.setFuelValue(1f);
            PurchaseEnergyDialog.SetActive(false);
            if (GameObject.Find("TopBar") != null)
            {
                GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
            }
        }
        else
        {
            // Not enough gold opens DialogPanel, the same panel that ShowPanelforBulletRefill
            // opens.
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
    /// Switchs the gun and call confg scene.
    /// </summary>
    public void SwtichGunButtonPressed()
    {
        isPistolGunSelected = false;
        isGernadeGunSelected = false;
        isKnifeGunSelected = false;
        isShotGunSelected = false;
        isBubbleGunSelected = false;

        // Opens the gun store on top of gameplay and hides the top bar; BackPressedInLevelPlay
        // reverses each of these steps.
        Constant.Current_Scene = Constant.Scenes.StoreGunScene;
        StoreScenePanel.SetActive(true);
        PurchasePanel.GetComponent<PurchaseGunScript>().setGunData();
        GameTopbarPanel.SetActive(false);

        // Each tutorial moves forward one step only if the handler exists, that tutorial has not
        // been played yet, and the handler is running that tutorial's level.
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && !PreferenceManager.getHasTutorialPlayed(2))
        {
            if (GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 2)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
            }
        }
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && !PreferenceManager.getHasTutorialPlayed(5))
        {
            if (GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 5)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
            }
        }
    }

    
    /// <summary>
    /// Hides the config panel and Call Gameplay.
    /// </summary>
    public void BackPressedInLevelPlay()
    {
        // Leaving the store before tutorial step 4 resets the tutorial so that it starts again on
        // the next visit.
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && !PreferenceManager.getHasTutorialPlayed(2))
        {
            if (GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 2 &&
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().getCurrentStep() < 4)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().reset();
            }
        }
        if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && !PreferenceManager.getHasTutorialPlayed(5))
        {
            if (GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 5 &&
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().getCurrentStep() < 4)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().reset();
            }
        }
        StoreScenePanel.SetActive(false);
        Constant.Current_Scene = Constant.Scenes.Gameplay;
        GameTopbarPanel.SetActive(true);

    }

    /// <summary>
    /// Shows the level fail panel.
    /// </summary>
    public void showLevelFailPanel()
    {

        // Disabling the gun icon collider stops it reacting to touches while the result panel is
        // showing.
        SelectedGun.transform.collider.enabled = false;
        Constant.Current_Scene = Constant.Scenes.LevelFail;
        GA.Log("Level" + Constant.CURRENT_LEVEL + ":Failure");
        GPScript.hasLevelFaild = true;
        // GPScript is flagged at once, but the fail panel appears only 2 seconds later, through
        // the coroutine below.
        StartCoroutine(showLevelFailScreen());
    }

    IEnumerator showLevelFailScreen()
    {
        yield return new WaitForSeconds(2f);
        LevelFailPanel.SetActive(true);
    }
    /// <summary>
    /// Shows the level complete panel.
    /// </summary>
    public void showLevelCompletePanel()
    {
        SelectedGun.transform.collider.enabled = false;
        Constant.Current_Scene = Constant.Scenes.LevelComplete;
        GA.Log("Level" + Constant.CURRENT_LEVEL + ":Success");
        // Unlike the fail panel, the complete panel appears at once and starts its own animation.
        LevelCompletePanel.SetActive(true);
        LevelCompletePanel.GetComponent<LevelCompleteScript>().animateGameObjects();

    }

    #region InGamePlayRegion
    /// <summary>
    /// Pause the game and showsthe pause panel
    /// </summary>
    public void onPausePressed()
    {
        SelectedGun.transform.collider.enabled = false;
        Constant.Current_Scene = Constant.Scenes.GamePause;
        // Both the scene state and the isGamePaused flag are set; refillBullets clears both of
        // them.
        Constant.isGamePaused = true;
        if (PausePanel != null)
        {
            PausePanel.SetActive(true);
        }
    }

    public void updateHudText()
    {
    }
    #endregion

    #region Hunter
    /// <summary>
    /// Consumes the weapons and updates text.
    /// </summary>
    public void consumeAndUpdateHunterDetails()
    {
        // Uses up one hunter weapon in saved preferences and then refreshes the HUD text.
        PreferenceManager.consumeHunterWeapon();
        updateHudText();
    }
    #endregion

    #endregion


    #region BulletValueUpdation


	/// <summary>
	/// Starts the fading.
	/// </summary>
	public void startFading()
    {
        // The refill button is shown and animated on every call, even while a fade is already
        // running.
        bulletsRefillButton.SetActive(true);
        bulletsRefillButton.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
        if (!isFading)
        {
            isFading = true;
            // Calls fadeEffect at once and then every 0.25 seconds until fadeEffect cancels it.
            InvokeRepeating("fadeEffect", 0, 0.25f);
        }
    }

	/// <summary>
	/// Fades the effect.
	/// </summary>
	public void fadeEffect()
    {
        fadeCount++;

        // Ten toggles end the run at about 2.25 seconds. Because ten is even, TextSprite finishes
        // in the same active state it started in.
        TextSprite.SetActive(!TextSprite.activeSelf);

        if (fadeCount >= 10)
        {
            fadeCount = 0;
            isFading = false;
            CancelInvoke("fadeEffect");
        }
    }

	public void animateBullet()
    {
        
    }


	/// <summary>
	/// Refills the bullets when no bullet is left.
	/// </summary>
	public void refillBullets()
    {
		if (bulletsRefillButton != null) 
		{
			// Plays the button's sound before hiding the button.
			bulletsRefillButton.audio.Play ();
			bulletsRefillButton.SetActive (false);
        }
        int currentBullet = 0;
        Constant.enableBulletAnimation = false;
        Constant.isBulletsRefilled = true;
        // The shared total is set to 5, not added to; for example, the label becomes "x 5".
        Constant.totalBullets = 5;
        if (GameObject.Find("txtBullets") != null)
        {
            // This label is looked up by object name on each call and is skipped when no such
            // object exists.
            GameObject.Find("txtBullets").GetComponent<TextMesh>().text = "x " + Constant.totalBullets;
        }


        Constant.Current_Scene = Constant.Scenes.Gameplay;
        // Ends any pause and returns to gameplay, undoing onPausePressed.
        Constant.isGamePaused = false;
    }
    #endregion
   
	/// <summary>
	/// Fires the bullet button pressed.
	/// </summary>
	public void FireBulletButtonPressed()
	{
        // Only updates the label and does not change counterBullet. For example, maxBullets 10 and
        // counterBullet 3 show "x7"; once counterBullet passes maxBullets, the label stays as it
        // was.
        if (maxBullets >= counterBullet)
        {
            txtBullets.text = "x" + (maxBullets - counterBullet).ToString();
        }
	}

    public void ShowPanelforBulletRefill()
    {
        DialogPanel.SetActive(true);
    }

    public void DialogPanelYesButtonAction()
    {
        counterBullet = 0;
        // The price and the refill amount both depend on the player's current gunType.
        int coins = GetCoinsForGunType(PlayerScript.gunType);
        txtBullets.text = GetBulletsForGunType(PlayerScript.gunType).ToString();
        PreferenceManager.addGameCoins(-coins);
        // Every gun's counter is reset, not only the selected one, so TopCenterObj must carry all
        // four gun components.
        TopCenterObj.GetComponent<KnifeGun>().shotCounter = 0;
        TopCenterObj.GetComponent<BaloonGun>().counterBullet = 0;
        TopCenterObj.GetComponent<Pistol>().counterBullet = 0;
        TopCenterObj.GetComponent<GrenadeGun>().counterBullet = 0;

        DialogPanel.SetActive(false);
    }

    public void DialogPanelNoButtonAction()
    {
        DialogPanel.SetActive(false);
    }

    /// <summary>
    /// Gets the coins for gun type.
    /// </summary>
    /// <returns>The coins for gun type.</returns>
    /// <param name="gunType">Gun type.</param>
    private int GetCoinsForGunType(Constant.Guns gunType)
    {
        // Returns 250 for every gun type.
        return 250;
    }

    /// <summary>
    /// Gets the bullets for gun type.
    /// </summary>
    /// <returns>The bullets for gun type.</returns>
    /// <param name="gunType">Gun type.</param>
    private int GetBulletsForGunType(Constant.Guns gunType)
    {
        // Most guns report their component's maximum; ShotGun always gives 7, and any other type
        // gives 8.
        switch (gunType)
        {
            case Constant.Guns.KnifeGun: return TopCenterObj.GetComponent<KnifeGun>().maxShots;
            case Constant.Guns.Pistol: return TopCenterObj.GetComponent<Pistol>().maxBullets;
            case Constant.Guns.BubbleGun: return TopCenterObj.GetComponent<BaloonGun>().maxBullets;
            case Constant.Guns.ShotGun: return 7;
            case Constant.Guns.Gernade: return TopCenterObj.GetComponent<GrenadeGun>().maxBullets;
            default: return 8;
        }
    }

	public void onRefillBullets()
	{
	}
}
