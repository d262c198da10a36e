/*
 * Keeps the player's progress as PlayerPrefs entries. Running totals such as coins, gold, kills
 * and played levels are changed by reading the stored value, adding to it and writing the sum
 * back. Per-level, per-tutorial and per-gun entries use keys built from a SharedPreference prefix
 * with the episode, level or gun appended. A key that was never written falls back to a default:
 * zero coins, START_GOLD gold, fuel -1, and only level 1 of each episode open.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager
{
    public static class SharedPreference
    {
        public const string ADS_REMOVED = "AdsRemoved";
        public const string GAME_COINS = "GameCoins";
        public const string GAME_GOLD = "GameGold";
        public const string FUEL = "Fuel";
        /// <summary>
        /// Used as a prefix: episode 2, level 3 gives the key "LevelUnlocked_2_3". LEVEL_STARS
        /// builds its keys the same way.
        /// </summary>
        public const string LEVEL_UNLOCKED = "LevelUnlocked_";
        public const string LEVEL_STARS = "LevelStars_";
        public const string CURRENT_EPISODE = "CurrentEpisode";
        public const string CURRENT_LEVEL = "CurrentLevel";
        public const string KILLED_ENEMIES = "KilledEnemies";
        public const string PLAYED_LEVELS = "PlayedLevels";
        public const string RATED_US = "RatedUs";
        public const string TUTORIAL_PLAYED = "TutorialPlayed_";
        /// <summary>
        /// The gun's enum name is appended to this prefix, so Constant.Guns.Pistol is stored under
        /// "GunPurchased_Pistol".
        /// </summary>
        public const string GUN_PURCHASED = "GunPurchased_";
        public const string HUNTER_WEAPONS = "HunterWeapons";
    }

    // A new game starts with the gold for its first gun.
    private const int START_GOLD = 10;

    public static int GetGameCoins()
    {
        return PlayerPrefs.GetInt(SharedPreference.GAME_COINS, 0);
    }

    public static void addGameCoins(int coins)
    {
        // The stored total is read, the amount is added and the sum is written back. Nothing
        // bounds it, so a negative amount larger than the total leaves it below zero.
        PlayerPrefs.SetInt(SharedPreference.GAME_COINS, GetGameCoins() + coins);
    }

    public static void addCash(int cash)
    {
        addGameCoins(cash);
    }

    public static int GetGameGold()
    {
        // Until gold is first written this returns START_GOLD. A first addGameGold(5) therefore
        // stores 15, not 5.
        return PlayerPrefs.GetInt(SharedPreference.GAME_GOLD, START_GOLD);
    }

    public static void addGameGold(int gold)
    {
        PlayerPrefs.SetInt(SharedPreference.GAME_GOLD, GetGameGold() + gold);
    }

    /// <summary>
    /// From 0 to 1; -1 until it is first set.
    /// </summary>
    public static float getFuelValue()
    {
        return PlayerPrefs.GetFloat(SharedPreference.FUEL, -1f);
    }

    public static void setFuelValue(float fuel)
    {
        PlayerPrefs.SetFloat(SharedPreference.FUEL, fuel);
    }

    /// <summary>
    /// Whether the level is open to play; level 1 of each episode is from the start.
    /// </summary>
    public static bool GetIsLevelComplete(int episode, int level)
    {
        // Level 1 is open whatever is stored, even after SetIsLevelComplete(episode, 1, false).
        return level == 1 || PlayerPrefs.GetInt(SharedPreference.LEVEL_UNLOCKED + episode + "_" + level, 0) == 1;
    }

    public static void SetIsLevelComplete(int episode, int level, bool unlocked)
    {
        PlayerPrefs.SetInt(SharedPreference.LEVEL_UNLOCKED + episode + "_" + level, unlocked ? 1 : 0);
    }

    public static int getLevelStars(int episode, int level)
    {
        return PlayerPrefs.GetInt(SharedPreference.LEVEL_STARS + episode + "_" + level, 0);
    }

    public static void setLevelStars(int episode, int level, int stars)
    {
        PlayerPrefs.SetInt(SharedPreference.LEVEL_STARS + episode + "_" + level, stars);
    }

    public static void setCurrentLevel()
    {
        // Copies the current position held in Constant; this class never reads these two keys
        // back.
        PlayerPrefs.SetInt(SharedPreference.CURRENT_EPISODE, Constant.CURRENT_EPISODE);
        PlayerPrefs.SetInt(SharedPreference.CURRENT_LEVEL, Constant.CURRENT_LEVEL);
    }

    /// <summary>
    /// Adds the finished level's enemies to the total killed.
    /// </summary>
    public static void setToTalKilledEnemies()
    {
        // Adds Constant.totalEnemies as it stands at the time of the call, so calling this twice
        // for one level counts its enemies twice.
        PlayerPrefs.SetInt(SharedPreference.KILLED_ENEMIES, totalKilledEnemies() + Constant.totalEnemies);
    }

    public static int totalKilledEnemies()
    {
        return PlayerPrefs.GetInt(SharedPreference.KILLED_ENEMIES, 0);
    }

    public static void setPlayedLevel()
    {
        // Each call adds one to the count of played levels.
        PlayerPrefs.SetInt(SharedPreference.PLAYED_LEVELS, PlayerPrefs.GetInt(SharedPreference.PLAYED_LEVELS, 0) + 1);
    }

    public static bool getRatedUs()
    {
        return PlayerPrefs.GetInt(SharedPreference.RATED_US, 0) == 1;
    }

    public static void hasRatedUs()
    {
        PlayerPrefs.SetInt(SharedPreference.RATED_US, 1);
    }

    public static bool getHasTutorialPlayed(int level)
    {
        // Tutorial keys carry only the level number, so the same level number in two episodes
        // shares one entry.
        return PlayerPrefs.GetInt(SharedPreference.TUTORIAL_PLAYED + level, 0) == 1;
    }

    public static void setTutorialPlayed(int level)
    {
        PlayerPrefs.SetInt(SharedPreference.TUTORIAL_PLAYED + level, 1);
    }

    /// <summary>
    /// The gun's name once it is bought, else empty.
    /// </summary>
    public static string getPurchasedGunItem(Constant.Guns gun)
    {
        return PlayerPrefs.GetString(SharedPreference.GUN_PURCHASED + gun, "");
    }

    public static void setPurchasedGunItem(Constant.Guns gun)
    {
        PlayerPrefs.SetString(SharedPreference.GUN_PURCHASED + gun, gun.ToString());
    }

    public static void consumeHunterWeapon()
    {
        int left = PlayerPrefs.GetInt(SharedPreference.HUNTER_WEAPONS, 0);
        // The count never goes below zero. Nothing in this class ever raises it.
        if (left > 0)
        {
            PlayerPrefs.SetInt(SharedPreference.HUNTER_WEAPONS, left - 1);
        }
    }
}
