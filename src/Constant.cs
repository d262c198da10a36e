using UnityEngine;
using System.Collections;

/// <summary>
/// Game-wide state and settings that the scripts share across scenes.
/// </summary>
public static class Constant
{
    public enum Guns { KnifeGun, BubbleGun, Pistol, Gernade, ShotGun }
    public enum Scenes { MainMenu, EpisodeSelect, LevelSelect, UpgradeScene, Store, StoreGunScene, Gameplay, GamePause, LevelComplete, LevelFail }
    public enum BulletType { NORMAL, CLUSTER }
    public enum BulletColor { WHITE, RED, GREEN, BLUE }
    public enum EnemyType { ZOMBIE }

    public static class SceneNames
    {
        public const string MainMenu = "MainMenu";
        public const string Level_Select = "LevelMenu";
        public const string UpgradeScene = "UpgradeScene";
        public const string Store = "Store";
    }

    /// <summary>
    /// What a level in play had reached, for restoring it when comingFromGameplay is set.
    /// </summary>
    public static class GameplayData
    {
        public static int EnemiesKilled;
        public static int BulletsLeft;
        public static int Score;
    }

    // The design resolution, 4:3.
    public const float SCREEN_WIDTH = 1024f;
    public const float SCREEN_HEIGHT = 768f;

    public const int TOTAL_EPISODE = 1;
    public const int LEVELS_PER_EPISODE = 20;
    public const int LEVELS_MADE = 20;
    public const int StarsMargin = 2;
    public const int RATEUS_REWARD = 100;

    // Gold prices, in the order of Guns.
    public static int[] GunsPrice = { 0, 10, 20, 30, 50 };

    public static int CURRENT_EPISODE = 1;
    public static int CURRENT_LEVEL = 1;
    public static Scenes Current_Scene = Scenes.MainMenu;
    public static BulletType CurrentBulletType = BulletType.NORMAL;

    public static bool isMusicEnabled = true;
    public static bool isGamePaused;
    public static bool isUserPlayedGame;
    public static bool isLevelSelected;
    public static bool fromStoreToGamePlay;
    public static bool comingFromGameplay;
    public static bool isBulletsRefilled;
    public static bool enableBulletAnimation;

    public static int totalEnemies;
    public static int AliveEnemyCount;
    public static int totalBullets;
    public static int totalHeadShotsCount;
    public static int multiKillsCount;
    public static int totalScore;
    public static int leveCounter;
    public static int LEVEL_BONUS;

    public static BulletDTO getBulletProperties(BulletType type)
    {
        // damage, wall hits before the bullet goes, seconds it lasts, speed
        if (type == BulletType.CLUSTER)
        {
            return new BulletDTO(1, 2, 3, 600);
        }
        return new BulletDTO(1, 3, 5, 800);
    }

    public static void setBulletColor(GameObject bullet, BulletColor color)
    {
        Color[] colors = { Color.white, new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        bullet.GetComponent<tk2dSprite>().color = colors[(int)color];
    }

    public static void handleSound()
    {
        isMusicEnabled = !isMusicEnabled;
    }

    public static void resetGameplayData()
    {
        comingFromGameplay = false;
        GameplayData.EnemiesKilled = 0;
        GameplayData.BulletsLeft = 0;
        GameplayData.Score = 0;
    }

    /// <summary>
    /// Counts the text from one number to the other over the time, on the caller's coroutines.
    /// </summary>
    public static void AnimateText(MonoBehaviour caller, TextMesh text, int from, int to, float time)
    {
        caller.StartCoroutine(countText(text, from, to, time));
    }

    static IEnumerator countText(TextMesh text, int from, int to, float time)
    {
        for (float passed = 0; passed < time; passed += Time.deltaTime)
        {
            text.text = ((int)(from + (to - from) * passed / time)).ToString();
            yield return null;
        }
        text.text = to.ToString();
    }

    /// <summary>
    /// Yield it to wait while the game is paused.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour caller)
    {
        return caller.StartCoroutine(waitWhilePaused());
    }

    static IEnumerator waitWhilePaused()
    {
        while (isGamePaused)
        {
            yield return null;
        }
    }
}
