/*
 * Controls an enemy's life and its switch from an animated body to a ragdoll. Update kills the
 * enemy once it leaves a fixed area. Spikes and bullets kill it, another enemy or a head only
 * ragdolls it, and a balloon shot shrinks it. kill and explode each run once per life because of
 * isAlive: they show the blast, swap in the ragdoll and tell GameplayScript an enemy died.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
    public bool isAlive = true;

    public GameObject ragDol;
    public GameObject animatedEnemy;

    public bool bodyShotTaken;

    public GameObject blast;

    
    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        // The safe area is uneven: y from -20 to 20 and x from -100 to 60, with the edges
        // included. For example, x = 61 kills the enemy.
        if (transform.position.y > 20)
        {
            // kill is guarded, so calling it every frame after death does nothing more.
            kill();
        }
        else if (transform.position.y < -20)
        {
            kill();
        }
        else if (transform.position.x < -100)
        {
            kill();
        }
        else if (transform.position.x > 60)
        {
            kill();
        }
    }

    void OnCollisionEnter2D(Collision2D colObj)
    {
        if (colObj.gameObject.tag == "enemy" || colObj.gameObject.tag == "Head")
        {
            //Used for ragdoll physics
            Destroy(rigidbody2D);
            collider2D.enabled = false;
            ragDol.SetActive(true);
            animatedEnemy.SetActive(false);



        }
        if (colObj.gameObject.tag == "SlideSpikes" || colObj.gameObject.tag == "Spikes" || colObj.gameObject.tag == "Bullet")
        {
            kill();
            if (colObj.gameObject.tag == "SlideSpikes")
            {
                // Turning off the sliding spike's collider means it kills only one enemy.
                colObj.gameObject.collider2D.enabled = false;
            }
        }
        if (colObj.gameObject.tag == "BaloonShot")
        {

            // Shrinks the enemy to 0.05 over 2 seconds while the balloon holds it.
            iTween.ScaleTo(gameObject, new Vector3(0.05f, 0.05f, 0f), 2f);

        }
    }
   
	public void kill()
    {
		if(isAlive){
	        isAlive = false;
	        blast.SetActive(true);
	        StartCoroutine(hideBlood());
			
	        //Used for ragdoll physics
	        Destroy(rigidbody2D);
	        collider2D.enabled = false;
	        ragDol.SetActive(true);
	        animatedEnemy.SetActive(false);
			OnEnemyKilled();
		}
    }

    public void explode()
    {
		if(isAlive){
	        isAlive = false;
	        blast.SetActive(true);
	        StartCoroutine(hideBlood());
	        collider2D.enabled = false;
	        transform.GetComponent<Rigidbody2D>().gravityScale = 0;
	        
	        ragDol.SetActive(true);
	        animatedEnemy.SetActive(false);
	        Destroy(rigidbody2D);
			OnEnemyKilled();
		}
    }
	

	private IEnumerator hideBlood(){
		yield return new WaitForSeconds(1f);
	}
    
    public void ActivateRagDoll()
    {
        Destroy(rigidbody2D);
        collider2D.enabled = false;
        ragDol.SetActive(true);
        animatedEnemy.SetActive(false);
    }

    public void enablePhysics(bool status)
    {
        // Every ragdoll child needs a Rigidbody2D and a Collider2D. Passing false makes the
        // children kinematic and turns off their colliders.
        int count = ragDol.transform.childCount;
        for (int i = 0; i < count; i ++) {
            ragDol.transform.GetChild(i).gameObject.rigidbody2D.isKinematic = !status;
            ragDol.transform.GetChild(i).gameObject.collider2D.enabled = status;
        }
    }

	public void OnEnemyKilled()
	{
		// Requires a GameRoot-tagged object that has a GameplayScript.
		GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().OnEnemyKilled();
	}
}
