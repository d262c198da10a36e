/*
 * Models a civilian whose death fails the level. At start it ignores collisions with the civilians
 * and enemies that exist then. It dies on touching a live enemy, a live enemy's ragdoll part or
 * spikes, loses its root collider when hit by a bullet, and is captured by a balloon shot. Death
 * and capture both swap the sprite for the ragdoll, and isAlive keeps die from running more than
 * once.
 */
using UnityEngine;

public class Civilian : MonoBehaviour
{
	public bool isAlive = true;
    public GameObject ragdoll;
    public GameObject blast;

    public float scaleFactorX = 7;
    public float scaleFactorY = 14;
	public GameObject eye;

    // Use this for initialization
    void Start()
    {
        //ignoring a collision with other's collider
        GameObject[] civilians = GameObject.FindGameObjectsWithTag("Civilian");
        // The ignore list is built only once, so enemies spawned later still collide with the
        // civilian.
        foreach (GameObject civilian in civilians)
        {
            Physics2D.IgnoreCollision(collider2D, civilian.collider2D);
        }

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject enemy in enemies)
        {
            Physics2D.IgnoreCollision(collider2D, enemy.collider2D);
        }

    }
	
	void OnCollisionEnter2D (Collision2D colObj) {
		if (colObj.gameObject.tag == "enemy") {
			
			// A contact counts as dangerous when it is an enemy root, a ragdoll body part or a
			// ragdoll head whose owning Enemy is still alive.
			if(colObj.gameObject.GetComponent<Enemy>()!=null && colObj.gameObject.GetComponent<Enemy>().isAlive ||
			   colObj.gameObject.GetComponent<RagDollBodyPart>()!=null && colObj.gameObject.GetComponent<RagDollBodyPart>().enemyObj.isAlive ||
			   colObj.gameObject.GetComponent<RagdollHead>()!=null && colObj.gameObject.GetComponent<RagdollHead>().enemyObj.isAlive){
				this.die();
			}
		}
		// Baloon
		if(colObj.gameObject.tag == "BaloonShot"){
			//Check & set Tutorial to true
			if(PreferenceManager.getHasTutorialPlayed(6) == false && GameObject.FindGameObjectWithTag("TutorialHandler") != null && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 6){
				// Advances tutorial level 6 and records it as played, so this step happens only
				// once.
				GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
				PreferenceManager.setTutorialPlayed(6);
			}
			
			attachBallon(colObj);
		}
			if (colObj.gameObject.tag == "Bullet" ) {
			// A bullet on the root only turns off this collider. The body part and head scripts
			// call die when they are hit.
			collider2D.enabled=false;

		}

		if (colObj.gameObject.tag == "Spikes") {
				this.die();
		}
	}
	
	public void attachBallon (Collision2D colObj){
		// Shrinks the civilian over 2 seconds to the inverse of the scale factors. The defaults
		// give (1/7, 1/14).
		iTween.ScaleTo(gameObject,new Vector3(1/scaleFactorX, 1/scaleFactorY, 0f),2f);             
		// The colliding object must carry a BubbleShotBullet, which parents this civilian under
		// its balloon.
		colObj.gameObject.GetComponent<BubbleShotBullet>().attachBaloon(gameObject);
		// The ragdoll parts are made kinematic and their colliders turned off before the ragdoll
		// is shown, so the captured body does not tumble.
		enablePhysics(false);
		ActivateRagDoll();
	}
	
	public void die () {
		// The guard keeps the fail panel and the blast from triggering twice.
		if(isAlive){
			ActivateRagDoll();
	        isAlive=false;
	        GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
			// Switches the eye to the sprite named "blinking_eye".
			eye.GetComponent<tk2dSprite>().spriteId = eye.GetComponent<tk2dSprite>().GetSpriteIdByName("blinking_eye");
	        blast.SetActive(true);
		}
   }

	public void ActivateRagDoll(){
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        Destroy(rigidbody2D);
        collider2D.enabled = false;
        ragdoll.SetActive(true);
	}

    public void enablePhysics(bool status)
    {
        int count = ragdoll.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Every direct child of ragdoll needs a Rigidbody2D and a Collider2D. Passing true
            // makes the children dynamic and collidable, and false makes them kinematic with their
            // colliders off.
            ragdoll.transform.GetChild(i).gameObject.rigidbody2D.isKinematic = !status;
            ragdoll.transform.GetChild(i).gameObject.collider2D.enabled = status;
        }
    }

}
