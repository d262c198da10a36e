/*
 * Runs the level-complete screen. animateGameObjects starts a coroutine that calls
 * setLevelCompleteData, which turns bullets fired into stars and saves cash, stars, kill totals
 * and achievements through PreferenceManager. It also triggers the ad calls, then starts
 * setTextMeshValues, which awards coins and gold and counts up the four bonus texts 0.8 seconds
 * apart. After that, showLevelStars swaps in gold medal sprites and pops the medals in. The
 * navigation handlers clear the shared headshot count in Constant and load the upgrade,
 * level-select, next or same level scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LevelCompleteScript : MonoBehaviour {
		[SerializeField]private GameObject RateUsPanel;
		[SerializeField]private TextMesh missionBonusText;
		[SerializeField]private TextMesh timeBonusText;
		[SerializeField]private TextMesh headShotsText;
		[SerializeField]private TextMesh multikillsText;
	
		private int goldGainedValue;
		private int cashGainedValue;
		private int tempEpi;
		private int tempLevel;
	
		private int levelStars;
		private int missionBnus;
		private int timeBonus;
		private int headShots;
		private int multikills;
		private GameObject pauseButton;
		/// <summary>
		/// Three medal sprites, indexed 0 to 2; showLevelStars gives the first levelStars of them
		/// the gold sprite ids below.
		/// </summary>
		public tk2dSprite[] Medals;
		private int goldSpriteId = 8;
		private int gold1SpriteId = 2;
		private int gold2SpriteId = 13;
	
	    [SerializeField]private GameObject medalParent;
	    [SerializeField]private GameObject Details;
	
		private int headshots,multiKill;
	
		// Use this for initialization
		void Start () {
		}
		
		/// <summary>
		/// Reads the run's counters from Constant, saves results through PreferenceManager and
		/// clears totalBullets for the next run.
		/// </summary>
		private void setLevelCompleteData(){
			PreferenceManager.setCurrentLevel();
			Constant.LEVEL_BONUS = Constant.CURRENT_LEVEL*100;
			AdManager.showAdmob ();
			Constant.leveCounter ++;
			Constant.Current_Scene = Constant.Scenes.LevelComplete;
			// The rate-us panel opens on every third completion counted in Constant.leveCounter,
			// only when the player has not rated and GetIsLevelComplete(1,5) is true.
			if(!PreferenceManager.getRatedUs()  &&  Constant.leveCounter %3 == 0 && PreferenceManager.GetIsLevelComplete(1,5) ){
				RateUsPanel.SetActive(true);
			}
			int TotalBullets = Constant.totalBullets;
			// Stars come from shots against enemies: with StarsMargin 2 and 10 enemies, 12 bullets
			// or fewer gives 3 stars, exactly 13 gives 2, and 14 or more gives 1.
			if(TotalBullets-Constant.StarsMargin <= Constant.totalEnemies){
				levelStars = 3;
			}else if(TotalBullets-1-Constant.StarsMargin== Constant.totalEnemies){
				levelStars = 2;
			}
			else{
				levelStars = 1;
			}
		
		Constant.totalBullets = 0;
		int prevLevelStars = PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE,Constant.CURRENT_LEVEL);
		int amountEarned =0;
		// Cash is paid whenever the stored count is not 3, as levelStars times the episode number,
		// e.g. 2 stars in episode 3 adds 6.
		if(prevLevelStars != 3) {
			amountEarned = levelStars*Constant.CURRENT_EPISODE;
			PreferenceManager.addCash(amountEarned);
		}
		// Keeps the better of the new and stored counts, so a weaker replay never lowers the
		// record.
		PreferenceManager.setLevelStars(Constant.CURRENT_EPISODE,Constant.CURRENT_LEVEL,(levelStars>prevLevelStars?levelStars:prevLevelStars));
		
		// Level 1 is recorded as 3 stars and levelStars is overwritten too, so its medals read 3,
		// while the cash above used the computed count.
		if(Constant.CURRENT_LEVEL == 1){
			levelStars = 3;
			PreferenceManager.setLevelStars(Constant.CURRENT_EPISODE,Constant.CURRENT_LEVEL,levelStars);
		}
		
		PreferenceManager.setToTalKilledEnemies();
		PreferenceManager.setPlayedLevel();
		// Each tier's check is open-ended, so a tier passed within a single level is still unlocked;
		// each reached tier is unlocked again on every completion.
		if(PreferenceManager.totalKilledEnemies() >= 1){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");
		}
		if(PreferenceManager.totalKilledEnemies() >= 5){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");
		}
		
		if(PreferenceManager.totalKilledEnemies() >= 10){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_3");
		}
		if(PreferenceManager.totalKilledEnemies() >= 20){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_4");
		}
		if(PreferenceManager.totalKilledEnemies() >= 50){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_5");
		}
		if(PreferenceManager.totalKilledEnemies() >= 100){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_6");
		}
		if(PreferenceManager.totalKilledEnemies() >= 250){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_7");
		}
		if(PreferenceManager.totalKilledEnemies() >= 500){
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_8");
		}
		StartCoroutine(setTextMeshValues());
		AdManager.ShowPHContent("level_complete");
		AdManager.showChartBoost();
		AdManager.ShowAdmobInterstitial();
	}
	
	/// <summary>
	/// Coins are added at once on every clear; gold only when the next level is not yet flagged,
	/// then the texts are revealed in turn.
	/// </summary>
	IEnumerator setTextMeshValues(){
		
		int missionBonus = getMissionBonus(Constant.CURRENT_LEVEL);
		PreferenceManager.addGameCoins(missionBonus);
		int timeBonus = getTimeBonus(Constant.CURRENT_LEVEL);
		PreferenceManager.addGameCoins(timeBonus);
		headshots = getHeadShots();
		multiKill = getMultiKillss();
		// Gold for headshots, multikills and one more for a 3-star record is paid only before
		// level CURRENT_LEVEL+1 is flagged, so replays give coins but no gold.
		if(!PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE,Constant.CURRENT_LEVEL+1)){
		PreferenceManager.addGameGold(headshots);
		PreferenceManager.addGameGold(multiKill);
			if(PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE,Constant.CURRENT_LEVEL)== 3){
				PreferenceManager.addGameGold(1);
			}
		}
		// Setting the flag after the gold check matters: setting it first would block the
		// first-clear gold.
		PreferenceManager.SetIsLevelComplete(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL+1,true);
		missionBonusText.gameObject.SetActive(true);
		// Each text is shown, scaled to full size and counted from 0 to its value over 0.8
		// seconds; the matching wait lets them appear one at a time.
		iTween.ScaleTo(missionBonusText.gameObject, new Vector3(1,1,1), 0.8f);
		Constant.AnimateText(this,missionBonusText,0,missionBonus,0.8f);
		
		yield return new WaitForSeconds(0.8f);
		timeBonusText.gameObject.SetActive(true);
		iTween.ScaleTo(timeBonusText.gameObject, new Vector3(1,1,1), 0.8f);
		Constant.AnimateText(this,timeBonusText,0,timeBonus,0.8f);
		
		yield return new WaitForSeconds(0.8f);
		headShotsText.gameObject.SetActive(true);
		iTween.ScaleTo(headShotsText.gameObject, new Vector3(1,1,1), 0.8f);
		Constant.AnimateText(this,headShotsText,0,headshots,0.8f);
		
		yield return new WaitForSeconds(0.8f);
		multikillsText.gameObject.SetActive(true);
		iTween.ScaleTo(multikillsText.gameObject, new Vector3(1,1,1), 0.8f);
		Constant.AnimateText(this,multikillsText,0,multiKill,0.8f);
		
		yield return new WaitForSeconds(0.8f);
		StartCoroutine(showLevelStars());
	}
		
	/// <summary>
	/// All three medals are shown whatever levelStars is; only sprites differ, so with 2 stars
	/// medals 0 and 1 turn gold and medal 2 keeps its sprite.
	/// </summary>
	IEnumerator showLevelStars(){
		for (int i=0;i<levelStars;i++){
		if(i==0){
				Medals[0].spriteId = goldSpriteId;
			}
			if(i==1){
				Medals[1].spriteId = gold1SpriteId;
			}
			if(i==2){
				Medals[2].spriteId = gold2SpriteId;
			}
		}
		Medals[0].gameObject.SetActive(true);
		iTween.ScaleTo(Medals[0].gameObject, new Vector3(1,1,1), 0.2f);
		yield return new WaitForSeconds(0.2f);
		Medals[1].gameObject.SetActive(true);
		iTween.ScaleTo(Medals[1].gameObject, new Vector3(1,1,1), 0.2f);
		yield return new WaitForSeconds(0.2f);
		Medals[2].gameObject.SetActive(true);
		iTween.ScaleTo(Medals[2].gameObject, new Vector3(1,1,1), 0.2f);
		yield return new WaitForSeconds(0.2f);
	}
	
	/// <summary>
	/// A flat 50 for every level; the argument is not read. getTimeBonus gives level*5, e.g. level
	/// 4 gives 20.
	/// </summary>
	private int getMissionBonus(int level){
		return 50;
	}
	private int getTimeBonus(int level){
		return level*5;
	}
	private int getHeadShots(){
		return Constant.totalHeadShotsCount;
	}
	private int getMultiKillss(){
		return Constant.multiKillsCount;
	}
	
	/// <summary>
	/// Start is empty, so this call is what runs the bookkeeping; each call repeats every reward
	/// and save.
	/// </summary>
	public void animateGameObjects(){
		StartCoroutine(animateGameObjectData());
	}
	
	IEnumerator animateGameObjectData(){
		setLevelCompleteData();
		yield return new WaitForSeconds(0.2f);
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void onUpgradePressed(){
		Application.LoadLevel(Constant.SceneNames.UpgradeScene);
	}
	
	public void onBackPressed(){
		Constant.totalHeadShotsCount = 0;
		Application.LoadLevel(Constant.SceneNames.Level_Select);
	}
	/// <summary>
	/// The last level of an episode leads to level 1 of the next episode; on the last episode it
	/// wraps to level 1 of the same one. Scenes are named like ep3lvl1.
	/// </summary>
	public void onNextPressed(){
		Constant.totalHeadShotsCount = 0;
		if(Constant.CURRENT_LEVEL == Constant.LEVELS_PER_EPISODE && Constant.CURRENT_EPISODE != Constant.TOTAL_EPISODE){
			Constant.CURRENT_LEVEL = 1;
			Constant.CURRENT_EPISODE++;
		}else{
			Constant.CURRENT_LEVEL = Constant.CURRENT_LEVEL==Constant.LEVELS_PER_EPISODE?1:Constant.CURRENT_LEVEL+1;
		}
		Application.LoadLevel("ep"+Constant.CURRENT_EPISODE+"lvl"+Constant.CURRENT_LEVEL);
	}
	public void onRetryPressed(){
		Constant.totalHeadShotsCount = 0;
		Application.LoadLevel("ep"+Constant.CURRENT_EPISODE+"lvl"+Constant.CURRENT_LEVEL);
	}
	
	/// <summary>
	/// Slides Details to local (-45,50,-1) with a one-second bounce, then hands over to
	/// onDoorOpenCloseComplete.
	/// </summary>
	public void playAnimation(){
		Vector3 vec = new Vector3(-45,50,-1);
		
		Hashtable ht = new Hashtable();
		ht.Add("position",vec);
		ht.Add("time",1);
		ht.Add("oncompletetarget",gameObject);
		ht.Add("oncomplete","onDoorOpenCloseComplete");
		ht.Add("islocal",true);
		ht.Add("easetype",iTween.EaseType.easeOutBounce);
		iTween.MoveTo(Details,ht);
	}
	
	/// <summary>
	/// Names itself as its own completion callback, so the punch on Details restarts each time it
	/// finishes.
	/// </summary>
	void onDoorOpenCloseComplete(){
		Vector3 vec = new Vector3(-45,50,-1);
		Hashtable ht = new Hashtable();
		ht.Add("amount",vec);
		ht.Add("time",1);
		ht.Add("oncompletetarget",gameObject);
		ht.Add("oncomplete","onDoorOpenCloseComplete");
		ht.Add("islocal",true);
		ht.Add("easetype",iTween.EaseType.easeOutBounce);
		iTween.PunchRotation(Details,ht);
	}
	/// <summary>
	/// The cast binds to time before the multiply, so 3.7 seconds gives 30.
	/// </summary>
	private int GetCashForRemaingTime(float time){
		return (int)time*10;
	}
	
}
