/*
 * Fires one pooled bullet per Fire call from the first child's position and excludes it from
 * collisions with the train and its three tyres. The bullet is pushed along the line from this
 * object's origin to that child, and the smoke object is then shown and its sound played.
 */
using UnityEngine;

public class SubFireScript : MonoBehaviour {

	// Bullet prefab to be instantiated
	[SerializeField]
    private Bullet BulletPrefab;
    [SerializeField]
    private GameObject SmokeAnimator;
    public float bulletSpeed = 800.0f;
    private GameObject train, tyre1, tyre2, tyre3;
    // Use this for initialization
    void Start () {
        train = GameObject.Find("train");
        tyre1 = train.transform.FindChild("TrainTyre1").gameObject;
        tyre2 = train.transform.FindChild("TrainTyre2").gameObject;
        tyre3 = train.transform.FindChild("TrainTyre3").gameObject;
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void Fire()
    {
        // Repeats Start's lookup when train is null, for example if Fire runs before Start.
        if (train == null)
        {
            train = GameObject.Find("train");
            tyre1 = train.transform.FindChild("TrainTyre1").gameObject;
            tyre2 = train.transform.FindChild("TrainTyre2").gameObject;
            tyre3 = train.transform.FindChild("TrainTyre3").gameObject;
        }
        Vector3 fireStartPoint = gameObject.transform.GetChild(0).position;

        Bullet objClone = ObjectPool.Spawn(BulletPrefab, fireStartPoint, transform.rotation);
        Physics.IgnoreCollision(objClone.collider, train.collider);
        Physics.IgnoreCollision(objClone.collider, tyre1.collider);
        Physics.IgnoreCollision(objClone.collider, tyre2.collider);
        Physics.IgnoreCollision(objClone.collider, tyre3.collider);

        
        objClone.gameObject.GetComponent<tk2dSprite>().spriteId = 16;
        objClone.resetBullet();
        // Direction runs from this object to its first child and is normalized before z is
        // dropped; origin (0,0,0) and child (3,4,0) give (0.6,0.8,0) and an impulse of (480,640)
        // at the default speed.
        Vector3 dir = (fireStartPoint - transform.position).normalized;
        Vector3 forceDir = new Vector3(dir.x, dir.y, 0f);
        objClone.gameObject.rigidbody.AddForce(forceDir * bulletSpeed, ForceMode.Impulse);
        SmokeAnimator.SetActive(true);
        SmokeAnimator.audio.Play();
    }
}
