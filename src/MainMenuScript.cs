/*
 * Sets up the main menu: Start marks the scene, starts the intro animation, loads and shows a
 * banner, loads an interstitial and fills fuel on a first run. It shows a launch placement on the
 * first menu visit, and an interstitial on later ones. animateButtons pushes three named objects
 * off their spots and tweens them back one per second.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {
	private GameObject DoorUp;
	private GameObject DoorDown;
	private GameObject PlayBtn;
	private GameObject StoreBtn;
	private static bool isPlayPressed = false;
	public GameObject DialogPanel;
	// Use this for initialization
	void Start () {
		Constant.Current_Scene = Constant.Scenes.MainMenu;
		StartCoroutine(animateButtons());
		if(!AdManager.isBannerLoaded){
			AdManager.loadBanner();
		}
		AdManager.ShowAdmobBanner();
		AdManager.LoadMopubInterstitial();
		// The fill runs only while the stored value is -1; storing 1 keeps it from running again.
		if(PreferenceManager.getFuelValue() == -1){
			PreferenceManager.setFuelValue(1);
			FuelManager.FillFuel();
		}
		// Islaunched is set on the first visit, so later visits take the interstitial branch.
		if (!AdManager.Islaunched)
		{
			AdManager.Islaunched = true;
			AdManager.ShowPHContent("game_launch");
		}
		else
		{
			AdManager.ShowMopubInterstitial();
		}
	}
	
	
	
	
	/// <summary>
	/// Net effect: mainmenubtns ends 50 units below its start (down 250, back 200), Play 40 below,
	/// and Logo back at its own x.
	/// </summary>
	public IEnumerator animateButtons(){
		GameObject.Find("mainmenubtns").transform.localPosition = new Vector3(GameObject.Find("mainmenubtns").transform.localPosition.x-200,GameObject.Find("mainmenubtns").transform.localPosition.y-250
			, 1);
		GameObject.Find("Logo").transform.localPosition = new Vector3(GameObject.Find("Logo").transform.localPosition.x+550,GameObject.Find("Logo").transform.localPosition.y
			, 1);
		GameObject.Find("Play").transform.localPosition = new Vector3(GameObject.Find("Play").transform.localPosition.x-300,GameObject.Find("Play").transform.localPosition.y
			, 1);

		iTween.MoveTo(GameObject.Find("mainmenubtns"), new Vector3(GameObject.Find("mainmenubtns").transform.localPosition.x+200,GameObject.Find("mainmenubtns").transform.localPosition.y+200,-2), 1);

		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("Logo"), new Vector3(GameObject.Find("Logo").transform.localPosition.x-550,GameObject.Find("Logo").transform.localPosition.y,-2), 1);
		
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("Play"), new Vector3(GameObject.Find("Play").transform.localPosition.x+300,GameObject.Find("Play").transform.localPosition.y-40,-2), 1);

		yield return new WaitForSeconds(1f);

		}
	
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Always starts at episode 1 and opens the LevelMenu scene.
	/// </summary>
	private void ButtonPlayPresssed(){
		Constant.Current_Scene = Constant.Scenes.EpisodeSelect;
		Constant.isUserPlayedGame = true;
		Constant.CURRENT_EPISODE = 1;
		Application.LoadLevel("LevelMenu");
	}

	private void ButtonSoundPresssed(){
		Constant.handleSound();
		Debug.Log("SoundPressed");
	}
	
	private void DestroyPrevGameState(){
		GameObject gameState = GameObject.FindGameObjectWithTag("GameState");	
		if(gameState != null){
		
			Destroy(gameState);
		}
	}	
	private void OnLeaderBoardPressed(){
		
	}
}
