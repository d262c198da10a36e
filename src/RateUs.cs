using UnityEngine;
/// <summary>
/// Rate us script manages the rate us functionality where when player has played s certain levels the user gets a opportunity to rate us on Market.
/// </summary>
public class RateUs : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update () {
		
	}
    /// <summary>
    /// Ons the may be pressed where user will not rate the game.
    /// </summary>
    void onMayBePressed() {
		Debug.Log ("MayBe");
		gameObject.SetActive (false);
	}
    /// <summary>
    /// On yes button press, where player agrees to rate us on version of the game he is playing, this opens the android market.
    /// </summary>
    void onYesPressed() {
		
        

		Debug.Log ("Yes");
		// The reward is given before the store opens, whether or not the player actually rates.
		PreferenceManager.addCash (Constant.RATEUS_REWARD);//add reward

		Application.OpenURL ("market://details?id=com.example.shootergame");


        // Both Yes and No set the rated flag, so the prompt isn't shown again; only Maybe leaves
        // it to come back.
        PreferenceManager.hasRatedUs ();//set preference rated us.
		gameObject.SetActive (false);
	}
    /// <summary>
    /// On no button pressed, the player dont like to rate us.
    /// </summary>
    void onNoPressed() {

		Debug.Log ("No");
		PreferenceManager.hasRatedUs ();//the player has rate us
		gameObject.SetActive (false);
	}



}
