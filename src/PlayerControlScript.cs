using UnityEngine;

/// <summary>
/// The hero's top. A touch on the fire button fires the selected gun once per press; a touch
/// anywhere else turns the top to face the touch point.
/// </summary>
public class PlayerControlScript : MonoBehaviour
{
    public Constant.Guns gunType = Constant.Guns.KnifeGun;
    private bool isFireActive = true;

    void LateUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            GameObject obj = GetTouchedGameObj(Input.mousePosition);
            if (obj != null && obj.tag == "FireGun")
            {
                if (isFireActive)
                {
                    fireSelectedGun();
                    isFireActive = false;
                }
            }
            else
            {
                float angle = UtilMethods.getAngle(Camera.main.ScreenToWorldPoint(Input.mousePosition), transform.position);
                transform.localRotation = Quaternion.Euler(0, 0, angle * Mathf.Rad2Deg);
            }
        }
        else
        {
            isFireActive = true;
        }
    }

    GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(tapPosition), out hit))
        {
            return hit.transform.gameObject;
        }
        return null;
    }

    // The shotgun has no gun of its own, so it fires nothing.
    void fireSelectedGun()
    {
        switch (gunType)
        {
            case Constant.Guns.KnifeGun: GetComponent<KnifeGun>().FireBullet(); break;
            case Constant.Guns.Pistol: GetComponent<Pistol>().FireBullet(); break;
            case Constant.Guns.BubbleGun: GetComponent<BaloonGun>().FireBullet(); break;
            case Constant.Guns.Gernade: GetComponent<GrenadeGun>().FireBullet(); break;
        }
    }

    /// <summary>
    /// Every gun fires from the top's one FirePosition, so the aim line needs no move when the gun
    /// changes.
    /// </summary>
    public void setLaserePosition()
    {
    }

    /// <summary>
    /// Restores a run: the selected gun has bulletsLeft shots left, and the score is set.
    /// </summary>
    public void setBulletsAndScore(int bulletsLeft, int score)
    {
        switch (gunType)
        {
            case Constant.Guns.KnifeGun: GetComponent<KnifeGun>().shotCounter = GetComponent<KnifeGun>().maxShots - bulletsLeft; break;
            case Constant.Guns.Pistol: GetComponent<Pistol>().counterBullet = GetComponent<Pistol>().maxBullets - bulletsLeft; break;
            case Constant.Guns.BubbleGun: GetComponent<BaloonGun>().counterBullet = GetComponent<BaloonGun>().maxBullets - bulletsLeft; break;
            case Constant.Guns.Gernade: GetComponent<GrenadeGun>().counterBullet = GetComponent<GrenadeGun>().maxBullets - bulletsLeft; break;
        }
        Constant.totalScore = score;
    }
}
