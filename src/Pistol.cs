using UnityEngine;

public class Pistol : MonoBehaviour
{
    public int maxBullets;
    public Bullet BulletPrefab;
    public int counterBullet;
    public float bulletSpeed;

    [SerializeField]
    GameObject top1;
    [SerializeField]
    GameObject top2;
    public HUDScript mHud;

    public void FireBullet()
    {
        KnifeGun.fire(this, BulletPrefab, bulletSpeed, maxBullets, ref counterBullet, top1, top2, mHud);
    }
}
