using UnityEngine;
using System.Collections;

public class Explosive : MonoBehaviour
{

    public float rediousOfImpact;
    public float delayBeforeExplode;
    public float explodeTime;
    bool isExploding;
    bool hasStarted;
    public GameObject blast;

    // Use this for initialization
    void Start()
    {

    }

    public IEnumerator explode()
    {
        // One explosion only: a second hit or call would grow the radius again.
        if (hasStarted)
        {
            yield break;
        }
        hasStarted = true;
        if (blast != null)
        {
            blast.SetActive(true);
        }
        
        transform.parent = null;
        iTween.ShakeRotation(gameObject, new Vector3(0, 0, 1), delayBeforeExplode);
        yield return new WaitForSeconds(delayBeforeExplode);
        // The blast grows in five steps. Example: radius 10 and time 1 add 2 to the radius every
        // 0.2 seconds.
        float radiusStep = rediousOfImpact / 5;
        float timeStep = explodeTime / 5; //As there are 5 levels of increasing time
        float totalExplosionTime = 0; //Total time of explosion counter
        CircleCollider2D collider = GetComponent<CircleCollider2D>();//Should Adjust the effect area of the explosive
        isExploding = true; //Is exploding  True

        // The radius keeps growing on each step; it is never reset, because the object is
        // destroyed afterwards.
        while (totalExplosionTime < explodeTime)
        {
            collider.radius = collider.radius + radiusStep;
            totalExplosionTime = totalExplosionTime + timeStep;
            yield return new WaitForSeconds(timeStep);
        }
        Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D colObj)
    {

        // A bullet hit starts the explosion; collisions made during growth hurt enemies and the
        // hero.
        if (colObj.gameObject.tag == "Bullet")
        {
            StartCoroutine(explode());
        }
        else if (colObj.gameObject.tag == "enemy")
        {
          
			// Enemies are hurt only once the collider is growing, not during the shake before it.
			if(colObj.gameObject.GetComponent <Enemy> ()!=null && colObj.gameObject.GetComponent <Enemy> ().isAlive && isExploding==true){
				colObj.gameObject.GetComponent <Enemy> ().explode ();
			}
           
        }
        else if (colObj.gameObject.tag == "Hero" && isExploding)
        {
            GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
        }
    }
}
