using UnityEngine;

public class RagDollBodyPart : MonoBehaviour {

	public Enemy enemyObj;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter2D(Collision2D colObj)
	{

		if (colObj.gameObject.tag == "Spikes")
        {
            // Spikes kill through any body part.
            enemyObj.kill();
		}

        if (colObj.gameObject.tag == "Bullet")
        {
            enemyObj.kill();
            // Set after the kill, so the head collider can tell that a body shot came first and
            // not count a head shot.
            enemyObj.bodyShotTaken = true;
        }
	}

}
