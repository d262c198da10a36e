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
        fire(this, BulletPrefab, bulletSpeed, maxShots, ref shotCounter, top1, top2, mHud);
    }

    /// <summary>
    /// Fires a pooled bullet from FirePosition along the barrel while the gun has shots, as the
    /// other guns do; the pistol fires the same way.
    /// </summary>
    public static void fire(MonoBehaviour gun, Bullet prefab, float speed, int max, ref int counter, GameObject top1, GameObject top2, HUDScript hud)
    {
        Vector3 direction = (gun.transform.GetChild(0).position - gun.transform.position).normalized;
        if (max > counter)
        {
            counter++;
            Constant.isBulletsRefilled = false;

            Bullet bullet = ObjectPool.Spawn(prefab, gun.transform.FindChild("FirePosition").position, gun.transform.rotation);
            bullet.resetBullet();
            bullet.rigidbody2D.AddForce(new Vector2(direction.x, direction.y) * speed, ForceMode2D.Impulse);

            gun.GetComponent<BaloonGun>().fireSubGun(top1);
            gun.GetComponent<BaloonGun>().fireSubGun(top2);
            Constant.totalBullets++;
            hud.updateHudText();
            if (Constant.isMusicEnabled)
            {
                gun.audio.Play();
            }
            hud.maxBullets = max;
            hud.counterBullet = counter;
            hud.FireBulletButtonPressed();
        }
        else
        {
            hud.startFading();
            Constant.enableBulletAnimation = true;
        }
    }
}
