/*
 * Makes a grenade explode either after DefaultTimeToexplode seconds or after it sticks to
 * something. Hitting the Hero, a balloon, or an enemy-tagged object without an Enemy script
 * latches isHit, stops the grenade's physics, parents it to the target after 0.1 s and detonates
 * it after delayBeforeExplode. Hitting an object with an Enemy script only ragdolls that enemy.
 * Detonation hides the sprite, activates the Explosive and runs its explode coroutine.
 */
using UnityEngine;
using System.Collections;

public class Gernade : MonoBehaviour {
	public float delayBeforeExplode;
	public Explosive explosive;
	public bool isExploding;
	bool isHit;
    public float DefaultTimeToexplode;

	// Use this for initialization
	void Start () {
        StartCoroutine(normalExplode());
	}


    //Only to come in account when grandese explodes for NORMAL Time and never hitted BIG DEAL!
    IEnumerator normalExplode()
    {
        yield return new WaitForSeconds(DefaultTimeToexplode);
        // Checks isHit so a grenade that has stuck to something does not explode a second time
        // from the timer.
        if (!isHit)
            defaultExplode();
    }

	void OnCollisionEnter2D (Collision2D colObj) {

		if (!isHit) {
			
			if(colObj.gameObject.tag == "Hero" || colObj.gameObject.tag == "enemy" || colObj.gameObject.GetComponent<Ballon>()!=null){

				// An enemy with an Enemy script is ragdolled while the grenade keeps moving. isHit
				// stays false, so the grenade can still stick to a later target.
				if(colObj.gameObject.GetComponent<Enemy>()!=null){
					colObj.gameObject.GetComponent<Enemy>().ActivateRagDoll();
					//Tutorial Condition
					if(GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(5) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level ==5){
						PreferenceManager.setTutorialPlayed(5);
						GameObject.FindGameObjectWithTag("TutorialHandler").SetActive(false);
					}
				}else{
					if (!isHit) {
						isHit = true;
						Destroy (rigidbody2D);
						collider2D.enabled = false;
						StartCoroutine (bulletHit ());
						StartCoroutine (stop (colObj.transform, 0.1f));
					}
				}
			}
		}
	}

	IEnumerator stop (Transform parent, float delay)
	{   
		
		yield return new WaitForSeconds (delay);
		isHit = true;
		Destroy (rigidbody2D);
		collider2D.enabled = false;
		transform.parent = parent;
		if(parent.gameObject.GetComponent<Ballon>()!=null){
			// Dividing by the balloon's scale keeps the grenade's visible size. For example, a
			// balloon scale of 15 gives a local scale of 1/15.
			transform.localScale = new Vector3(1/parent.transform.localScale.x,1/parent.transform.localScale.y,1);
		}
	}

	IEnumerator bulletHit () {
		if (isHit) {
			yield return new WaitForSeconds (delayBeforeExplode);
			Destroy (rigidbody2D);
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			explosive.gameObject.SetActive (true);

			// This needs a parent by now, which stop sets when delayBeforeExplode is longer than
			// 0.1 s. Only a balloon parent is detached before detonation.
			if(this.transform.parent.gameObject.GetComponent<Ballon>()!=null){
				transform.parent = null;

			}

			StartCoroutine (explosive.explode ());
		}

    

	}

    void defaultExplode()
    {
        // Setting isHit first stops any later collision from making the grenade stick.
        isHit = true;
        Destroy(rigidbody2D);
        collider2D.enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        explosive.gameObject.SetActive(true);
        StartCoroutine(explosive.explode());
    }
}
