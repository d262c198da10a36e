/*
 * Holds four bullet settings: damage, maximum hits, maximum time and speed. They are set by the
 * constructor or all overwritten together by setProperties, and each is exposed through a
 * read-only property. No value is checked or clamped.
 */
using UnityEngine;

public class BulletDTO{

	private float damage;
	private int maxBulletHits;
	private int maxTime;
	private float speed;

	public BulletDTO(float pDamage, int pMaxBulletHits, int pMaxTime, float pSpeed){
		damage = pDamage;
		maxBulletHits = pMaxBulletHits;
		maxTime = pMaxTime;
		speed = pSpeed;
	}

	public void setProperties(float pDamage, int pMaxBulletHits, int pMaxTime, float pSpeed){
		damage = pDamage;
		maxBulletHits = pMaxBulletHits;
		maxTime = pMaxTime;
		speed = pSpeed;
	}

	public float Damage{
		get{
			return damage;
		}
	} 
	
	public int MaxBulletHits{
		get{
			return maxBulletHits;
		}
	}
	
	public int MaxTime{
		get{
			return maxTime;
		}
	}
	
	public float Speed{
		get{
			return speed;
		}
	}
}
