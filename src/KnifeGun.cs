using UnityEngine;

public class KnifeGun : MonoBehaviour
{

    public int maxShots;
    public Bullet BulletPrefab;
    public int shotCounter;
    public float bulletSpeed;

    [SerializeField]
    GameObject top1;
    [SerializeField]
    GameObject top2;
    public HUDScript mHud;

    public void FireBullet()
    {

        // The aim runs from this gun's centre towards its first child, along the barrel.
        Vector3 firingPosition = gameObject.transform.GetChild(0).position;
        Vector3 direction = ( firingPosition - transform.position ).normalized;
        Vector2 direction2D = new Vector2(direction.x,direction.y);

        if (maxShots > shotCounter)
        {
            shotCounter++;

            Constant.isBulletsRefilled = false;

            Vector3 _posTip = gameObject.transform.FindChild("FirePosition").position;

            Bullet bullet = ObjectPool.Spawn(BulletPrefab, _posTip, transform.rotation);
            bullet.resetBullet();
            bullet.rigidbody2D.AddForce(direction2D * bulletSpeed,ForceMode2D.Impulse);

            fireSubGun(top1);
            fireSubGun(top2);

            Constant.totalBullets++;

            mHud.updateHudText();
            if(Constant.isMusicEnabled){
                audio.Play();
            }

            mHud.maxBullets = maxShots;
            mHud.counterBullet = shotCounter;
            mHud.FireBulletButtonPressed();

        }
        else
        {
            mHud.startFading();
            Constant.enableBulletAnimation = true;
        }

    }

    public void fireSubGun(GameObject gun)
    {
        if (gun.activeSelf)
        {
            gun.GetComponent<SubFireScript>().Fire();
        }
    }
}
