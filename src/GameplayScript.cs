using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a level: counts its enemies, takes each kill, and shows the complete panel once the last
/// enemy dies, unless the level has failed.
/// </summary>
public class GameplayScript : MonoBehaviour
{
    public HUDScript hud;
    public bool hasLevelFaild;

    // Kills this close together, in seconds, count as a multi-kill.
    public float multiKillTime = 1f;

    private List<Enemy> enemies = new List<Enemy>();
    private float lastKillTime = -1000f;

    void Start()
    {
        Constant.Current_Scene = Constant.Scenes.Gameplay;
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            if (enemy.GetComponent<Enemy>() != null)
            {
                enemies.Add(enemy.GetComponent<Enemy>());
            }
        }
        Constant.totalEnemies = enemies.Count;
        Constant.AliveEnemyCount = enemies.Count;
        Constant.totalBullets = 0;
        Constant.multiKillsCount = 0;
        hud.setZombieCount();
    }

    public void OnEnemyKilled()
    {
        Constant.AliveEnemyCount--;
        hud.setZombieCount();
        if (Time.time - lastKillTime <= multiKillTime)
        {
            Constant.multiKillsCount++;
        }
        lastKillTime = Time.time;

        if (Constant.AliveEnemyCount <= 0 && !hasLevelFaild)
        {
            hud.showLevelCompletePanel();
        }
    }

    public void reduceTotalEnemies(int killed)
    {
        Constant.AliveEnemyCount = Constant.totalEnemies - killed;
        hud.setZombieCount();
    }

    /// <summary>
    /// Takes out the enemies already killed in the run being restored.
    /// </summary>
    public void deactivateEnemies()
    {
        for (int i = 0; i < Constant.totalEnemies - Constant.AliveEnemyCount; i++)
        {
            enemies[i].isAlive = false;
            enemies[i].gameObject.SetActive(false);
        }
    }
}
