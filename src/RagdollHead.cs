using UnityEngine;
/// <summary>
/// Handles collisions on the enemy's head: spikes and head shots kill the enemy.
/// </summary>
public class RagdollHead : MonoBehaviour {

	public Enemy enemyObj;
	
	/// <summary>
	/// Judges the hit on collider when the head hits the collider and enemy is killed.
	/// </summary>
	/// <param name="colObj">Col object.</param>
	void OnCollisionEnter2D(Collision2D colObj)
	{
		// Spikes kill through the head with no head-shot credit.
		if (colObj.gameObject.tag == "Spikes")
        {
            enemyObj.kill();
		}
        // A bullet counts as a head shot only if no body part was hit first.
        if (colObj.gameObject.tag == "Bullet" && enemyObj.bodyShotTaken == false)
        {
            Constant.totalHeadShotsCount++;
            enemyObj.kill();

            // Releasing the joint lets the head come loose from the body on a head shot.
            transform.GetComponent<DistanceJoint2D>().enabled = false;

            if (GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(7) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level == 7)
            {
                GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
                PreferenceManager.setTutorialPlayed(7);
            }
        }
        if (colObj.gameObject.tag == "ReflectingWall")
        {
            // Each bounce off a reflecting wall makes the head 10 units heavier.
            GetComponent<Rigidbody2D>().mass = GetComponent<Rigidbody2D>().mass + 10;
        }
    }
}
