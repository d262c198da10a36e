using UnityEngine;
using System.Collections;

public class BubbleShotBullet : MonoBehaviour {
	public float speed;
	
	public GameObject baloonShot;
	
	public Transform parent;

	void Start () {
		
	}

	//Handles the BubbleShot bullet collision when a enemy got hit by the bullet
	void OnCollisionEnter2D (Collision2D colObj) {
		// The Enemy check matters because the coroutine below calls Enemy methods; an enemy-tagged
		// body part without one is ignored here.
		if (colObj.gameObject.tag == "enemy" && colObj.gameObject.GetComponent <Enemy>() != null) {
			 
			// The bullet turns off its own physics first so it stops colliding while the enemy is
			// moved into the bubble.
			collider2D.enabled = false;
			Destroy (rigidbody2D);
			
			//Set all physics properties false to enemy
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			// Removing the enemy's body lets iTween move it without physics pulling against the
			// tween.
			Destroy (colObj.gameObject.rigidbody2D);
			
			colObj.gameObject.collider2D.enabled = false;
			
			//Show baloon shot
			baloonShot.collider2D.enabled = true;
			
			//Attach enemy to the baloon shot
			baloonShot.transform.position = colObj.gameObject.transform.position;
			// The bubble grows over 2 seconds while the enemy moves to its centre over 1 second,
			// so the enemy is inside before the bubble reaches full size.
			iTween.ScaleTo(baloonShot,new Vector3(15f, 15f, 0f),2f);
			baloonShot.SetActive(true);
			// Parenting makes the local target (0,0,10) below the centre of the bubble, and the
			// enemy then travels with it.
			colObj.transform.parent = baloonShot.transform;

			//Move enemy to the center of baloon

			iTween.MoveTo(colObj.gameObject, iTween.Hash("position", new Vector3(0f,0f,10f), "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

			//Make the enemy in kinematic mode and disable body part collider
			StartCoroutine(activateBubbleAndRagDoll(colObj));
		}
	}

	//To make the enemy attach and kinematic collders deactivated
	private IEnumerator activateBubbleAndRagDoll(Collision2D colObj) {
		// The wait matches the 1 second move, so the ragdoll switches on only once the enemy sits
		// at the centre.
		yield return new WaitForSeconds(1f);
		colObj.gameObject.GetComponent<Enemy>().enablePhysics(false);
		// The bubble must hold the ragdoll before activateBaloon runs.
		baloonShot.GetComponent<Ballon>().ragdol =  colObj.gameObject.GetComponent<Enemy>().ragDol;
		colObj.gameObject.GetComponent<Enemy>().ActivateRagDoll();
		baloonShot.GetComponent<Ballon>().activateBaloon();
	}

	private IEnumerator activateBubble() {
		yield return new WaitForSeconds(1f);
		baloonShot.GetComponent<Ballon>().isActive = true;
	}
	
	//Attaches the target gameobject to the baloonShot
	public void attachBaloon(GameObject physicsObj) {
		collider2D.enabled = false;
		Destroy (rigidbody2D);
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		Destroy (physicsObj.rigidbody2D);
		
		physicsObj.collider2D.enabled = false;
		baloonShot.collider2D.enabled = true;
		
		baloonShot.transform.position = physicsObj.transform.position;
		iTween.ScaleTo(baloonShot,new Vector3(15f, 15f, 0f),2f);
		baloonShot.SetActive (true);
		
		physicsObj.transform.parent = baloonShot.transform;
		
		StartCoroutine (activateBubble ());
	}
}
