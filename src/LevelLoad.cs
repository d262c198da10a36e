/*
 * Drives the level-select pages for the current episode. Start marks each flagged level button
 * with its saved stars and starts a slide-in of the first or second page. A swipe of over 100
 * pixels slides between pages, with isAnimationComplete blocking input until iTween calls
 * DoneAnimation. Pos10 is the world spot a page is placed at before it is shown.
 */
using UnityEngine;
using System.Collections;

public class LevelLoad : MonoBehaviour {
	private GameObject LeveltoUnlock;
	private float PAGE_SLIDE_TIME = 0.1f;
	public GameObject LevelUpTo30;
	public GameObject LevelUpTo20;
	public GameObject LevelUpTo10; 
	public GameObject nextButton;
	public GameObject backButton;
	public GameObject[] Levels;
	private GameObject LevelHud;
	private int down;
	private int up;
	private int current = 1;
	private Vector3 Pos10;
	private Vector3 Pos20;
	private Vector3 Pos30;
	bool isAnimationComplete = true;
	float startPos;
	void Start() {
		Constant.Current_Scene = Constant.Scenes.LevelSelect;
		StartCoroutine(startAnimation());
		// Button i belongs to level i+1; only the first LEVELS_MADE entries are touched.
		for (int i=0;i<Constant.LEVELS_MADE;i++){
			if(PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE,i+1)){
				// Child 0 marks a flagged level, children 1 to 3 are star slots; star k gets
				// sprite 5+k when within the saved count, e.g. 2 stars sets sprites 6 and 7.
				Levels[i].transform.GetChild(0).gameObject.SetActive(true);
				Levels[i].GetComponent<tk2dSprite>().spriteId = 1;
				int stars = PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE,i+1);
				for(int k = 1;k<=3;k++){
				Levels[i].transform.GetChild(k).gameObject.SetActive(true);
				if(k<=stars)
					Levels[i].transform.GetChild(k).gameObject.GetComponent<tk2dSprite>().spriteId = 5+k;
				}
			}	
		}
		// These are read before the one-second slide ends; startAnimation overwrites them once its
		// slide settles.
		Pos10 = LevelUpTo10.transform.position ;
		Pos20 = LevelUpTo20.transform.position;
		Pos30 = LevelUpTo30.transform.position;
	}
		
	IEnumerator startAnimation(){
		// The first page slides 740 units in unless level 10 of episode 1 is flagged, in which
		// case the second page does.
		if(!PreferenceManager.GetIsLevelComplete(1,10)){
			LevelUpTo20.SetActive(false);
			LevelUpTo10.SetActive(true);
			
			iTween.MoveTo(LevelUpTo10,new Vector3(LevelUpTo10.transform.localPosition.x-740,LevelUpTo10.transform.localPosition.y,-2),1);
			yield return new WaitForSeconds(1);
			
			Pos10 = LevelUpTo10.transform.position;
			 
		}else{
			
			
			LevelUpTo20.SetActive(true);
			LevelUpTo10.SetActive(false);
			iTween.MoveTo(LevelUpTo20,new Vector3(LevelUpTo20.transform.localPosition.x-740,LevelUpTo20.transform.localPosition.y,-2),1);
			yield return new WaitForSeconds(1); 
			
			Pos10 = LevelUpTo20.transform.position;
		}
		Pos20 = LevelUpTo20.transform.position;
		Pos30 = LevelUpTo30.transform.position;
	}
	// Update is called once per frame
	void Update() {
		if(!isAnimationComplete)
			return;
		// Only x is compared between press and release: right over 100 pixels brings back the
		// first page, left over 100 the second.
		if(Input.GetMouseButtonDown(0)){
			startPos = Input.mousePosition.x;
			 
		}else if(Input.GetMouseButtonUp(0)){
			float diff = Input.mousePosition.x-startPos;
			if(diff>100){
				UpButtonPressed();
			}else if(diff <-100){
				DownButtonPressed();
			}
		}
	
	}
	
	/// <summary>
	/// The level number is parsed from the hit collider's name, so button colliders need plain
	/// integer names; only flagged levels open, via the upgrade scene.
	/// </summary>
	private void LevelButtonPress(){
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
			Debug.Log(hit.collider.name);
		}
		string buttonName = hit.collider.name;
		
		int levelNo = int.Parse(buttonName);
		if(PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE,levelNo)){
			Constant.CURRENT_LEVEL = levelNo; 
			Constant.isLevelSelected = true;
			Application.LoadLevel(Constant.SceneNames.UpgradeScene);
		}
		
	}
	
	
	/// <summary>
	/// Puts the second page on the visible spot and slides the first page out left; that page is
	/// passed to DoneAnimation.
	/// </summary>
	void DownButtonPressed(){
		isAnimationComplete = false;
		LevelUpTo20.transform.position =  Pos10;
		LevelUpTo20.SetActive(true);
		
		iTween.MoveTo(LevelUpTo10,iTween.Hash("position",new Vector3(-779.5649f,0,-5.56f) ,"islocal",true,"time",PAGE_SLIDE_TIME,"oncomplete","DoneAnimation","oncompletetarget",gameObject,"oncompleteparams",LevelUpTo10));
		
	}
	
	
	void UpButtonPressed(){
		isAnimationComplete = false;
		LevelUpTo10.transform.position =  Pos10;
		LevelUpTo10.SetActive(true);
		
		iTween.MoveTo(LevelUpTo20,iTween.Hash("position",new Vector3(779.5649f,0,-5.56f) ,"islocal",true,"time",PAGE_SLIDE_TIME,"oncomplete","DoneAnimation","oncompletetarget",gameObject,"oncompleteparams",LevelUpTo20));
		
	}
	
	void DoneAnimation(GameObject page){
		isAnimationComplete = true;
		// The outgoing page is deactivated once its slide ends, since a tween stops on an inactive
		// object.
		page.SetActive(false);
		// Resetting the hidden page to Pos10 readies it for the next swipe.
		page.transform.position =  Pos10;
		backButton.transform.collider.enabled = true;
		nextButton.transform.collider.enabled = true;
	}
	
	void BackButtonPressed(){
		Constant.Current_Scene = Constant.Scenes.MainMenu;
		Application.LoadLevel(Constant.SceneNames.MainMenu);
		}
	
}
