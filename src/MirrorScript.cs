using UnityEngine;

public class MirrorScript : MonoBehaviour {

bool isSoundPlayed = false;

	// Use this for initialization
	void Start () {
		
	}
	public void playAnimation(){
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Reacts only to the first trigger: it turns invisible, plays its sound, and is disabled 2 s
	/// later.
	/// </summary>
	public void OnTriggerEnter(Collider collObj){
		if(!isSoundPlayed){
			isSoundPlayed = true;
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			Invoke("disableGO",2f);
			audio.Play();
		}
	}
	
	private void disableGO(){
		gameObject.SetActive(false);
	}
}
