using UnityEngine;

/// <summary>
/// Keeps the fuel that starting a level uses. While the tank is not full it counts the seconds up to
/// maxSecToRefillFuel, keeping the top bar's countdown going, and then fills the tank.
/// </summary>
public class FuelManager : MonoBehaviour
{
    public float maxSecToRefillFuel = 600;
    public float secondsPlayed;

    // A full tank starts four levels.
    private const float FUEL_PER_LEVEL = 0.25f;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        InvokeRepeating("countSecond", 1f, 1f);
    }

    void countSecond()
    {
        if (PreferenceManager.getFuelValue() < 1f && PreferenceManager.getFuelValue() != -1f)
        {
            secondsPlayed++;
        }
        else
        {
            secondsPlayed = 0;
        }
        GameObject topBar = GameObject.Find("TopBar");
        if (topBar != null)
        {
            topBar.GetComponent<TopBarScript>().updateFuelData();
        }
        if (secondsPlayed >= maxSecToRefillFuel)
        {
            FillFuel();
            secondsPlayed = 0;
        }
    }

    public static void UseFuel()
    {
        PreferenceManager.setFuelValue(PreferenceManager.getFuelValue() - FUEL_PER_LEVEL);
    }

    public static void FillFuel()
    {
        PreferenceManager.setFuelValue(1f);
    }
}
