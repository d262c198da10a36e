/*
 * Controls a tank turret with a mouse or touch. While the button is held over the object tagged
 * FireButton it fires one pooled bullet per press; held anywhere else, it rotates the turret to
 * face the pointer. Bullets come from an ObjectPool that Start creates, and OnGUI shows how many
 * are left.
 */
using UnityEngine;

public class HeroTankScript : MonoBehaviour {

	public Camera cam;
	public Bullet BulletPrefab;
	private int counterBullet;
	public GUIStyle textStyle;
	public float   BULLETSPEED;
	public Transform Target;
	public float RotationSpeed;
	private Quaternion _lookRotation;
	private Vector3 _direction;

	public int maxBullets = 10;

    private bool isFireActive = true;
	// Use this for initialization
	void Start () {

		// The pool must exist before FireBulletButtonPressed spawns from it.
		ObjectPool.CreatePool<Bullet> (BulletPrefab);
	}

	// Update is called once per frame
	void LateUpdate () {

       if (Input.GetMouseButton(0))
       {
           GameObject obj = GetTouchedGameObj(Input.mousePosition);
           
           if (obj != null && obj.tag == "FireButton")
           {
               // isFireActive latches after one shot and resets only when the button is released,
               // so holding fires once.
               if (isFireActive)
               {
                   FireBulletButtonPressed();
                   isFireActive = false;
               }
           }
           else
           {
               // The pointer is converted to world space, and the angle from the turret to it
               // becomes a z rotation in degrees.
               float angle = UtilMethods.getAngle(Camera.main.ScreenToWorldPoint(Input.mousePosition), transform.position);
               float angleDegree = Mathf.Rad2Deg * angle;
               transform.localRotation = Quaternion.Euler(0, 0, angleDegree);
           }

       }
       else
       {
           isFireActive = true;
       }

	}

    public GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        if (cam != null)
        {
            RaycastHit hit;
            // The ray reaches twice the camera's far plane; a null camera or a miss returns null.
            if (Physics.Raycast(cam.ScreenPointToRay(tapPosition), out hit, cam.far * 2))
            {
                return hit.transform.gameObject;
            }
            return null;
        }     

        return null;
        
    }

	void OnGUI(){
		// Shows remaining shots, for example 10 max and 4 used gives "Bullets : 6".
		GUI.Label(new Rect(500,10,30,300), "Bullets : " + ( maxBullets - counterBullet), textStyle);
	}
	
	public  void FireBulletButtonPressed()
	{
		if( maxBullets > counterBullet){

            counterBullet++;
            // Bullets spawn at the first child's position, and the impulse points from the turret
            // centre toward that child, scaled by BULLETSPEED.
            Vector3 bulletPos = gameObject.transform.GetChild(0).position;
            Bullet bullet = ObjectPool.Spawn<Bullet>(BulletPrefab, bulletPos, transform.rotation);
            // A pooled bullet may be reused, so it is reset before force is applied.
            bullet.resetBullet();
            bullet.gameObject.rigidbody.AddForce((bulletPos - transform.position).normalized * BULLETSPEED, ForceMode.Impulse);
		}else{
			Debug.Log("No More Bullets");
		}
	}
}
