/*
 * Fires like the balloon gun but spawns grenades. Each grenade gets the gun's rotation and is
 * activated before the impulse.
 */
using UnityEngine;

public class GrenadeGun : MonoBehaviour
{

    public int maxBullets;
    public Gernade BulletPrefab;
    public int counterBullet;
    public float bulletSpeed;
    private float AngleOffset;

    [SerializeField]
    GameObject top1;
    [SerializeField]
    GameObject top2;
	public HUDScript mHud;

    void Start()
    {

    }

    public void FireBullet()
    {

        Vector3 firingPosition = gameObject.transform.GetChild(0).position;
        Vector3 direction = ( firingPosition - transform.position ).normalized;
		Vector2 direction2D = new Vector2(direction.x,direction.y);

        if (maxBullets > counterBullet)
        {
            counterBullet++;

			Constant.isBulletsRefilled = false;

			Vector3 _posTip = gameObject.transform.FindChild("FirePosition").position;

			// The grenade is spawned with the gun's rotation and then activated explicitly before
			// the force is applied.
			Gernade bullet = ObjectPool.Spawn(BulletPrefab, _posTip, transform.rotation);
			bullet.gameObject.SetActive(true);
			// The impulse has a size of bulletSpeed along the normalized direction from the pivot
			// to child 0.
			bullet.rigidbody2D.AddForce(direction2D * bulletSpeed,ForceMode2D.Impulse);

            fireSubGun(top1);
            fireSubGun(top2);

            if (counterBullet == maxBullets)
            {
            }

            // Constant.totalBullets is shared, so shots from this gun add to the same total as the
            // balloon gun.
            Constant.totalBullets++;
            
            mHud.updateHudText();
			if(Constant.isMusicEnabled){
            audio.Play();
			}
			

            mHud.maxBullets = maxBullets;
            mHud.counterBullet = counterBullet;
			mHud.FireBulletButtonPressed();
           
        }
        else
        {
			// Reached once counterBullet equals maxBullets. No grenade is spawned and the counters
			// stay as they are.
			mHud.startFading();
            Constant.enableBulletAnimation = true;
        }

    }

    public void fireSubGun(GameObject gun)
    {
        // Only active sub-guns fire, and each one must carry a SubFireScript.
        if (gun.activeSelf)
        {
            gun.GetComponent<SubFireScript>().Fire();
        }
    }
}
