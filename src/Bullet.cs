/*
 * Drives a pooled projectile. resetBullet prepares it for each use and starts the Timer coroutine,
 * which recycles the bullet once it leaves a square of ±1000. Update recycles time-based bullets
 * after BulletProperties.MaxTime and turns the bullet to face its velocity. Collisions are
 * dispatched by tag: hit-based bullets are recycled after MaxBulletHits wall hits, glass walls
 * play their animation and recycle the bullet, and touching the Hero shows the level-fail panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Bullets
/// </summary>


public class Bullet : MonoBehaviour
{
	//Bullet Properties
	public Constant.BulletType BulletType;
	private static Dictionary<string, int> gu;
	private int currentDestroyCount;
	public BulletDTO BulletProperties;
	public Color BulletColor;
	[SerializeField]
	private GameObject Thurster;
	
	//Bullet Controls
	public bool isHitBased;
	public bool isTimeBased;
	private float timer;
	private bool isTimerOn;
	private bool isButtonUp = true;
	
	//Player Control
	public float AngleOffset;
	public Constant.BulletColor bColor;

	//User Properties
	private PlayerControlScript PlayerScript;
	private Vector3 tempPos;

	//Check if bullet collision
	private bool isBulletColliding;

	void Start ()
	{
		// The player script is taken from the second child of the Hero-tagged object. Start throws
		// if no Hero exists.
		PlayerScript = GameObject.FindGameObjectWithTag ("Hero").transform.GetChild (1).gameObject.GetComponent<PlayerControlScript> ();
	}

	public void resetBullet ()
	{
		Constant.setBulletColor (gameObject, bColor);
		// The properties come from the global Constant.CurrentBulletType, not from this bullet's
		// BulletType field.
		BulletProperties = Constant.getBulletProperties (Constant.CurrentBulletType);
		currentDestroyCount = 0;
		timer = 0;
		isTimerOn = true;
		isBulletColliding = false;
		// Only resetBullet zeroes the counters and the timer and starts the bounds check, so it
		// has to run each time the bullet is spawned.
		StartCoroutine (Timer ());

		renderer.material.color = BulletColor;
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity = 0f;
		transform.eulerAngles = Vector3.zero;
	}

	public bool isOutOfBound ()
	{
		Vector3 bulletPosition = gameObject.transform.position;
		// The bounds are strict: x = 1000 is still inside, while x = 1000.1 is out.
		if (bulletPosition.x < -1000 || bulletPosition.x > 1000 || bulletPosition.y > 1000 || bulletPosition.y < -1000) {
			return true;
		}

		return false;
	}

	private IEnumerator Timer ()
	{
		// The loop never ends on its own. It checks the bounds once per frame, at the end of the
		// frame.
		while (true) {
			if (isOutOfBound ()) {
				this.Recycle ();
			}
			yield return new WaitForEndOfFrame ();
		}
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		isBulletColliding = true;
		bulletCollisionFunctionality (collision);
	}

	void OnCollisionExit2D (Collision2D collision)
	{
		isBulletColliding = false;
	}

	public void ignoreCollision ()
	{
		GameObject[] b = GameObject.FindGameObjectsWithTag ("Bullet");
		foreach (GameObject bElement in b) {
			// This covers only Bullet-tagged objects that exist when it is called. Bullets spawned
			// later still collide with this one.
			Physics2D.IgnoreCollision (gameObject.collider2D, bElement.collider2D);
		}
		
	}

	public void bulletCollisionFunctionality (Collision2D collisionObject)
	{
		// Tags that are not listed here are ignored. isBulletColliding stays true until the
		// contact ends.
		switch (collisionObject.gameObject.tag) {
		case "GlassWall":
			
			glassWall(collisionObject);
			break;
			
		case "ConcreteWall":
		// Concrete and reflecting walls both count as a hit instead of recycling the bullet at
		// once.
		case "ReflectingWall":
			playHitSound(collisionObject);
			reflectingWall ();
			break;
		case "WoodenMovePieces":
			playHitSound(collisionObject);
			woodenMovePieces ();
			break;
		case "Button":
			buttonHit (collisionObject);
			break;
		case "ButtonWallDoor":  
			doorHit ();
			break;
		case "Barrel":
			barrelHit (collisionObject);
			break;
		case "Hero":
			GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
			break;
		}
	}

	public void bulletHitStuff ()
	{
		if (isHitBased) {
			currentDestroyCount++;

			// With MaxBulletHits 3, the third wall hit makes the count 3 and recycles the bullet.
			// Bullets that are not hit-based never count hits.
			if (currentDestroyCount >= BulletProperties.MaxBulletHits) {
				this.Recycle ();
			}

		}
	}

	void Update ()
	{
		if (isTimeBased && isTimerOn) {
			timer += Time.deltaTime;
			if (timer >= BulletProperties.MaxTime) {
				this.Recycle ();
				// Resetting the timer and clearing isTimerOn keeps Update from recycling the
				// bullet again every frame until resetBullet runs.
				timer = 0;
				isTimerOn = false;
			}
		}
		bulletRotation ();

		// tempPos keeps the last position recorded while the bullet was not touching anything.
		if(!isBulletColliding){
			tempPos = this.transform.position; 
		}
	}

	private void bulletRotation ()
	{
		//get the body of the bullet (the Rigidbody), only the x and y
		Vector3 _velo = rigidbody2D.velocity;
		//calculate the angle of shooting direction (from the velocity of the projectile) in radians
		float angle = Mathf.Atan2 (_velo.y, _velo.x) * Mathf.Rad2Deg;
		//set the angle of the transform
		transform.localRotation = Quaternion.Euler (0, 0, angle);
	}

	//Bullet Collisions
	private void reflectingWall ()
	{
		bulletHitStuff ();
	}

	private void concreteWall ()
	{
		this.Recycle ();
	}

	private void glassWall (Collision2D collision)
	{
		MirrorScript mirror = collision.gameObject.GetComponent<MirrorScript>();
		// An object tagged GlassWall must carry either a MirrorScript or a WoodenBoxScript. The
		// bullet is recycled in both cases.
		if(mirror){
			mirror.playAnimation();
		}else{
			WoodenBoxScript box = collision.gameObject.GetComponent<WoodenBoxScript>();
			box.playAnimation();
		}
		this.Recycle ();
	}

	private void woodenMovePieces ()
	{

		
	}

	private void buttonHit (Collision2D collision)
	{
	}

	private void doorHit ()
	{
		
	}

	private void barrelHit (Collision2D collision)
	{

	}

	public void onBarrelAnimComplete (tk2dSpriteAnimator pAnimator, tk2dSpriteAnimationClip mAnimClip)
	{

	}

	public void playHitSound (Collision2D collisionObject)
	{
		// Only objects that have an AudioSource make a sound.
		if (collisionObject.gameObject.audio != null) {
			collisionObject.gameObject.audio.Play ();
		}
	}
}
