using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// Top bar script controls the further clicks on TopBar where the player gets the energy button options.
/// TopBarScript also maintains the energy timer.
/// </summary>
public class TopBarScript : MonoBehaviour {
	
	
	public GameObject fuelBar,fuelInnerBar;
	public TextMesh cashValue;
	bool gameIntialized;
	public TextMesh goldValue;
	public TextMesh energrTimer;
	// Use this for initialization

	FuelManager fuelManager;
	float minutes, seconds, time;

    void Start () {
		fuelManager = GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelManager>();
        StartCoroutine(setEnergyData());
	}

	// A purchase made in the store shows at once.
	void OnEnable () {
		InAppHandler.CashPurchased += onPurchased;
		InAppHandler.GoldPurchased += onPurchased;
	}

	void OnDisable () {
		InAppHandler.CashPurchased -= onPurchased;
		InAppHandler.GoldPurchased -= onPurchased;
	}

	void onPurchased (int amount) {
		setGameData();
	}
    /// <summary>
    ///  Sets the energy data.
    /// </summary>
    /// <returns>The energy data.</returns>
    IEnumerator setEnergyData()
    {
        cashValue.text = PreferenceManager.GetGameCoins().ToString();
        goldValue.text = PreferenceManager.GetGameGold().ToString();
      

        // Waits 2 s before reading fuel, which gives other startup code time to set the saved
        // value.
        yield return new WaitForSeconds(2f);

        //initializing the energy bar.
        if (PreferenceManager.getFuelValue() == -1f)
        {
            PreferenceManager.setFuelValue(1f);
            fuelInnerBar.transform.localScale = new Vector3(1f, 1f, 1f);

        }
        else
        {
            fuelInnerBar.transform.localScale = new Vector3(PreferenceManager.getFuelValue(), 1f, 1f);
        }
        if (PreferenceManager.getFuelValue() > 1f)
        {
            energrTimer.gameObject.SetActive(false);
        }
        setGameData();
    }
    /// <summary>
    /// Sets the game data, where the energy , cash and gold values are set here once the game is initialized.
    /// </summary>
    public void setGameData()
    {
        
        // One-shot flag set by the Next buttons: it is cleared here, then the bar is animated and
        // the level is loaded.
        if (Constant.fromStoreToGamePlay == true)
        {
            Constant.fromStoreToGamePlay = false;//set as default again
            StartCoroutine(startProgressBar());//start the progress bar here
        }
        else
        {
            fuelInnerBar.transform.localScale = new Vector3(PreferenceManager.getFuelValue(), 1f, 1f);
        }
        cashValue.text = PreferenceManager.GetGameCoins().ToString();

        // The timer is hidden on every refresh; updateFuelData shows it again while fuel is below
        // full.
        energrTimer.gameObject.SetActive(false);
        goldValue.text = PreferenceManager.GetGameGold().ToString();
        gameIntialized = true;
    }
    /// <summary>
    /// Starts the progress bar.
    /// </summary>
    /// <returns>The progress bar.</returns>
    IEnumerator startProgressBar()
    {
        iTween.ScaleTo(fuelInnerBar.gameObject, new Vector3(PreferenceManager.getFuelValue(), 1f, 1f), 1f);
        yield return new WaitForSeconds(1f);
        fuelInnerBar.transform.localScale = new Vector3(PreferenceManager.getFuelValue(), 1f, 1f);

		Constant.Current_Scene = Constant.Scenes.Gameplay;

		Application.LoadLevel("ep"+Constant.CURRENT_EPISODE+"lvl"+Constant.CURRENT_LEVEL);
    }
	// Update is called once per frame
	void Update () {
       
        
	}

	public void updateFuelData()
	{
		if(PreferenceManager.getFuelValue() < 1f && PreferenceManager.getFuelValue() != -1f)
		{
			// Time left is the refill period minus the seconds counted so far; for example, 600 −
			// 135 = 465 s shows "07:45".
			time = fuelManager.maxSecToRefillFuel - fuelManager.secondsPlayed;
			TimeSpan timeSpan = TimeSpan.FromSeconds(time);
			
			minutes = timeSpan.Minutes;
			
			seconds = timeSpan.Seconds;
			
			string minDisplay = "00", secDisplay = "00";



			minDisplay = minutes.ToString();
			
			secDisplay = seconds.ToString();

			// Pads single-digit minutes and seconds with a leading zero.
			if (minutes < 10f)
            {
                minDisplay = "0" + minutes;
            }

			if (seconds < 10f)
            {
                secDisplay = "0" + Mathf.RoundToInt(seconds);
            }

			energrTimer.gameObject.SetActive(true);
			energrTimer.text = minDisplay + ":" + secDisplay;

			if(PreferenceManager.getFuelValue() == -1f)
			{
				PreferenceManager.setFuelValue(1f);
				fuelInnerBar.transform.localScale = new Vector3(1f,1f,1f);

			}else{
				fuelInnerBar.transform.localScale = new Vector3(PreferenceManager.getFuelValue(),1f,1f);
			}
			// When the countdown reaches 00:00, the bar is drawn full, but the saved fuel value is
			// not changed here.
			if(seconds == 0f && minutes == 0f)
			{
				fuelInnerBar.transform.localScale = new Vector3(1f,1f,1f);
				
				energrTimer.gameObject.SetActive(false);
			}
				
		}else
		{
			energrTimer.gameObject.SetActive(false);
		}
	}

	void OnAchievemtsPressed()
	{
		
		if(AchievementController.IsLoggedIn()){
			AchievementController.DisplayAchievement();
		}else{
			AchievementController.SignIn();
		}
	}
	public void OnAddCashORGoldPressed()
	{
		Application.LoadLevel(Constant.SceneNames.Store);
	}
}
