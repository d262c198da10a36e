/*
 * Shows the level-failed screen: Start marks the scene, hides the object tagged ButtonPause and
 * starts a coroutine that reveals the four result texts 0.8 seconds apart. Back clears the paused
 * flag and loads the main menu; retry reloads the same ep<episode>lvl<level> scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LevelFailScript : MonoBehaviour {
		private int tempEpi;
		private int tempLevel;
		[SerializeField]private TextMesh missionBonusText;
		[SerializeField]private TextMesh timeBonusText;
		[SerializeField]private TextMesh headShotsText;
		[SerializeField]private TextMesh multikillsText;
	
		private int levelStars;
		private int missionBnus;
		private int timeBonus;
		private int headShots;
		private int multikills;
		private GameObject pauseButton;
		
		// Use this for initialization
		void Start () {
			Constant.Current_Scene = Constant.Scenes.LevelFail;
			// FindGameObjectWithTag only finds active objects, so the pause button must be active
			// when this screen starts.
			pauseButton = GameObject.FindGameObjectWithTag("ButtonPause");
			pauseButton.SetActive(false);
			animateGameObjects();
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		/// <summary>
		/// Each text is activated, scaled to full size and counted up over 0.8 seconds before the
		/// next one starts.
		/// </summary>
		IEnumerator setTextMeshValues(){
			missionBonusText.gameObject.SetActive(true);
			iTween.ScaleTo(missionBonusText.gameObject, new Vector3(1,1,1), 0.8f);
			Constant.AnimateText(this,missionBonusText,0,missionBnus,0.8f);
			yield return new WaitForSeconds(0.8f);
			timeBonusText.gameObject.SetActive(true);
			iTween.ScaleTo(timeBonusText.gameObject, new Vector3(1,1,1), 0.8f);
			Constant.AnimateText(this,timeBonusText,0,timeBonus,0.8f);
			

			yield return new WaitForSeconds(0.8f);
			headShotsText.gameObject.SetActive(true);
			iTween.ScaleTo(headShotsText.gameObject, new Vector3(1,1,1), 0.8f);
			Constant.AnimateText(this,headShotsText,0,headShots,0.8f);

			yield return new WaitForSeconds(0.8f);
			multikillsText.gameObject.SetActive(true);
			iTween.ScaleTo(multikillsText.gameObject, new Vector3(1,1,1), 0.8f);
			Constant.AnimateText(this,multikillsText,0,multikills,0.8f);

			yield return new WaitForSeconds(0.8f);		
		}
		public void animateGameObjects(){
			StartCoroutine(setTextMeshValues());
		}
		public void onBackPressed(){
			Constant.isGamePaused = false;
			Application.LoadLevel("MainMenu");
		}
		/// <summary>
		/// The cast applies to time before the multiply, so 2.9 seconds gives 20.
		/// </summary>
		private int GetCashForRemaingTime(float time){
			return (int)time*10;
		}

		public void onRetryPressed(){
			Application.LoadLevel("ep"+Constant.CURRENT_EPISODE+"lvl"+Constant.CURRENT_LEVEL);
		}
}
