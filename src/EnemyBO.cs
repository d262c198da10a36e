/*
 * Holds an enemy's type and layer mask from the inspector, plus a private type name and health
 * values that are read and written through get/set pairs. The setters store exactly what they are
 * given, with no range or null checks.
 */
using UnityEngine;
using System;

/// <summary>
/// Enemy BO class which acts as property tree for all Enemy related data
/// </summary>

public class EnemyBO : MonoBehaviour
{

    public Constant.EnemyType type;
	public LayerMask enemyLayer;

    private String enemyType;
    private int enemyMaxHealth;
    private int enemyCurrentHealth;
    private int enemyDeltaHealth;
    private int enemyUnlockLevel;

   

    void OnEnable()
    {
    }

    public int getEnemyCurrentHealth()
    {
        return this.enemyCurrentHealth;
    }

    public void setEnemyCurrentHealth(int currHealth)
    {
        // There is no clamp: setting 150 while the max is 100 stores 150.
        this.enemyCurrentHealth = currHealth;
    }

    public String getEnemyType()
    {
        return this.enemyType;
    }

    public void setEnemyType(String eType)
    {
        this.enemyType = eType;
    }

    public int getEnemyMaxHealth()
    {
        return this.enemyMaxHealth;
    }

    public void setEnemyMaxHealth(int maxHealth)
    {
        this.enemyMaxHealth = maxHealth;
    }

}
