/*
 * Moves a homing missile toward the first object tagged enemy. Start records the starting
 * distance, and startFollowShot uses iTween to turn the missile to face the target. When that
 * tween completes, its callback schedules startTrackShot, which snaps the aim, hides the signal
 * animation and starts the followShot coroutine. followShot speeds the missile along its local x
 * axis, turns it toward the target at a limited rate, and picks a new target when the current one
 * is deactivated. Update separately scales the sprite by progress along the path and disables the
 * missile once no target is left.
 */
using UnityEngine;
using System.Collections;

public class HunterMissileMovementScript : MonoBehaviour 
{
    #region CONSTANTS
    /// <summary>
    /// Scale is BASE_SCALE at the start and end of the path and twice BASE_SCALE at the midpoint.
    /// </summary>
    private const float BASE_SCALE = 0.5f;
    private const float SPEED_STEP = 6f;
    private const float MAX_SPEED = 10f;
    
    #endregion

    #region PRIVATE_ATTRIBUTES
    private GameObject target;

    /// <summary>
    /// Seconds between the rotation tween finishing and startTrackShot running.
    /// </summary>
    private float startDelay = 0f;


    #region DYNAMIC_SCALE
    /// <summary>
    /// The largest distance to the target seen so far. Update raises it when the target moves away,
    /// so coveredDistance never goes below zero.
    /// </summary>
    private float maxDistance;
    private float startingDistance;
    private float currentDistance;
    private float currentScale;
    private float coveredDistance;
    #endregion
    #endregion

    /// <summary>
    /// Current forward speed; followShot raises it on each step.
    /// </summary>
    float speed = 0.0001f;

    #region Public Properties
    private float X_SPEED = 15f; // DEFAULT X SPEED TOWARDS UP
    private float Y_SPEED = 10f;   //DEFAULT Y SPEED
    private float lastAngle;
    #endregion

    /// <summary>
    /// Maximum turn rate, in degrees per second, used by MoveTowardsAngle in followShot.
    /// </summary>
    float tolerance = 180f;
    bool initailOutOfBounds = true;
    float distanceDivider = 1f;

    bool hasShotStarted;

    [SerializeField]
    private tk2dSpriteAnimator SignalAnimator;

    // Use this for initialization
    void Start()
    {
        // FindGameObjectWithTag returns null when no enemy exists; the check below covers it.
        target = GameObject.FindGameObjectWithTag ("enemy");
        if (target != null)
        {
            startingDistance = maxDistance = Vector3.Distance(gameObject.transform.position, target.transform.position);
            startFollowShot(speed);
        }
        
    }

    void Update()
    {
        // Covers two cases: no enemy was found at Start, or the target was lost later.
        if (target == null)
        { 
            gameObject.SetActive(false);
            StopAllCoroutines();
            return ; 
        }

        currentDistance = Vector3.Distance(gameObject.transform.position, target.transform.position);
        maxDistance = currentDistance >= maxDistance ? currentDistance : maxDistance;

        coveredDistance = maxDistance - currentDistance;

        // Worked example with maxDistance 10: at distance 8, covered is 2 and scale 0.4; at 5,
        // scale is 1; at 2, covered is 8 and scale is 1 - 3/5 = 0.4.
        if (coveredDistance > maxDistance / 2)
        {
            currentScale = 1 - ((coveredDistance - (maxDistance / 2)) / (maxDistance / 2));
        }
        else
        {
            currentScale = coveredDistance / (maxDistance / 2);
        }
        // A scale value of 0.4 gives 0.5 + 0.2 = 0.7 on both the x and y axes.
        transform.localScale = new Vector3(BASE_SCALE + (currentScale * BASE_SCALE), BASE_SCALE + (currentScale * BASE_SCALE), 1);
    }


    /// <summary>
    /// Starts the follow shot.
    /// </summary>
    /// <param name="speed">Speed.</param>
    public void startFollowShot(float speed)
    {
        letsRotate();
        
    }

    

	/// <summary>
	/// Starts the track shot.
	/// </summary>
	public void startTrackShot()
	{
		// Snaps the aim straight at the target and marks the shot as started before the coroutine
		// begins moving it.
		calculateProjectile ();
		hasShotStarted = true;
		SignalAnimator.gameObject.SetActive (false);

		StartCoroutine(followShot());
	}

    /// <summary>
    /// Missiles the movement coroutine.
    /// </summary>
    /// <returns>The movement coroutine.</returns>
    IEnumerator followShot()
    {
      while (true)
      {
        initailOutOfBounds = false;
        // When the target is deactivated, the missile retargets the next tagged enemy, and stops
        // below if none remain.
        if (!target.activeSelf) {
          target = GameObject.FindGameObjectWithTag ("enemy");
        }
        if (target == null) {
          gameObject.SetActive(false);
          StopAllCoroutines();
          yield break;
        }
        yield return new WaitForEndOfFrame();

        // Speed grows by 6 units per second each second until capped at 10 units per second.
        speed = speed + SPEED_STEP * Time.deltaTime;
        speed = speed > MAX_SPEED ? MAX_SPEED : speed;

        // Translate works in local space, so the missile moves in the direction it currently
        // faces.
        gameObject.transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));

        float pAngle = UtilMethods.getAngle(target.transform.position, transform.position);
        // The turn is limited to tolerance × deltaTime degrees per step, which is 3 degrees at 60
        // fps, so the missile curves instead of snapping to the target.
        float angle = Mathf.MoveTowardsAngle(lastAngle, Mathf.Rad2Deg * pAngle,  tolerance * Time.deltaTime);

        transform.localRotation = Quaternion.Euler(0, 0, angle);
        lastAngle = angle;

        yield return Constant._sync(this);
      }
    }

    /// <summary>
    /// Calculates the projectile.
    /// </summary>
    private void calculateProjectile()
    {
        // Sets rotation and lastAngle to the exact target direction, so the turn limit in
        // followShot starts from there.
        float dirAngle = UtilMethods.getAngle(target.transform.position, transform.position);
        float angleDegree = Mathf.Rad2Deg * dirAngle ;

        transform.localRotation = Quaternion.Euler(0, 0, angleDegree);
        lastAngle = angleDegree;
    }


    private void bulletRotation()
    {
        Vector3 vel = rigidbody.velocity;
        // Atan2 of the velocity's y and x gives the heading, which is turned into a rotation about
        // the z axis.
        float angle = Mathf.Atan2(vel.y, vel.x) * Mathf.Rad2Deg;
        transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }


    /// <summary>
    /// Shots the movement.
    /// </summary>
    private void letsRotate()
    { 
        float dirAngle = UtilMethods.getAngle(target.transform.position, transform.position);

        float angleDegree = Mathf.Rad2Deg * dirAngle ;
        Vector3 rotation = new Vector3(0, 0 ,angleDegree);

        // The tween gets longer as the angle grows, so larger turns take more time.
        float time = setTime (angleDegree);




        if(gameObject != null){
            Hashtable tweenArgs = new Hashtable();
            tweenArgs.Add("rotation", rotation);
            tweenArgs.Add("time", time); 
            // iTween calls onDoorOpenCloseComplete by name on this object, so renaming that method
            // also requires changing this string.
            tweenArgs.Add("oncompletetarget", this.gameObject);
			tweenArgs.Add ("oncomplete", "onDoorOpenCloseComplete"); 
            iTween.RotateTo(gameObject, tweenArgs);
        }		
    }

    public float setTime(float pAngle)
    {

        // Each 45-degree band of the absolute angle adds 0.4 seconds: 30 gives 0.4, 100 gives 1.2
        // and 350 gives 3.2. An angle of 360 or more returns 1.
        if (Mathf.Abs(pAngle) < 45)
        {
            return 400f /1000f; 
        }
        else if (Mathf.Abs(pAngle) < 90)
        {
            return 800f/1000f; 
        }
        else if (Mathf.Abs(pAngle) < 135)
        {
            return 1200f/1000f; 
        }
        else if (Mathf.Abs(pAngle) < 180)
        {
            return 1600f/1000f; 
        }
        else if (Mathf.Abs(pAngle) < 225)
        {
            return 2000f/1000f; 
        }

        else if (Mathf.Abs(pAngle) < 270)
        {
            return 2400f/1000f; 
        }
        else if (Mathf.Abs(pAngle) < 315)
        {
            return 2800f/1000f;
        }
        else if (Mathf.Abs(pAngle) < 360)
        {
            return 3200f/1000f; 
        }
        return 1;
    }

	private void onDoorOpenCloseComplete(){
		// Runs when the rotation tween ends and starts tracking after startDelay.
		Invoke ("startTrackShot", startDelay);
	}
}
