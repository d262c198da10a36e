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

    /// <summary>
    /// Fires a pooled bullet from FirePosition along the barrel, as the other guns do.
    /// </summary>
    public void FireBullet()
    {
        Vector3 direction = (gameObject.transform.GetChild(0).position - transform.position).normalized;
        if (maxShots > shotCounter)
        {
            shotCounter++;
            Constant.isBulletsRefilled = false;

            Bullet bullet = ObjectPool.Spawn(BulletPrefab, gameObject.transform.FindChild("FirePosition").position, transform.rotation);
            bullet.resetBullet();
            bullet.rigidbody2D.AddForce(new Vector2(direction.x, direction.y) * bulletSpeed, ForceMode2D.Impulse);

            GetComponent<BaloonGun>().fireSubGun(top1);
            GetComponent<BaloonGun>().fireSubGun(top2);
            Constant.totalBullets++;
            mHud.updateHudText();
            if (Constant.isMusicEnabled)
            {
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
}
