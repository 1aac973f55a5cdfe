/*
 * Serializable stats for one unit or enemy, used both as a course's enemies and as buildable
 * units. Every constructor copies health into Maxhealth, so the ratio of current to maximum health
 * starts at one. All but the seven-argument constructor also derive Rewarded from speed and
 * health.
 */
using System;
using UnityEngine;

[Serializable]
[SerializeField]
public class Moob
{
    public int rank;

    public string name;

    public string discription;

    public string attack;

    public int sanPunished;

    public int gradePunished;

    public int Rewarded;

    public int Maxhealth;

	public int speed;

    public int damage;


    public int cost;

    public int type;

    public string model;
    public int health;

    public float appeartime;

	public float range;


    public Moob(int speed, int health)
    {
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        // Integer division: speed 3 and health 100 give 300 / 100 = 3, while speed 1 and health 50
        // give 0.
        Rewarded = speed * health/100;
    }

    public Moob(string model, int speed, int health, int rank)
    {
        this.rank = rank;
        this.model = model;
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        Rewarded = speed * health/100;
    }
    public Moob(string model, int speed, int health, int rank, string name)
    {
        this.rank = rank;
        this.model = model;
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        Rewarded = speed * health / 100;
        this.name = name;
    }
    public Moob(string model, int speed, int health, int rank, float range)
    {
        this.rank = rank;
        this.model = model;
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        Rewarded = speed * health / 100;
        this.range = range;
    }
    public Moob(string model, int speed, int health)
    {
        this.model = model;
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        Rewarded = speed * health / 100;
    }
    /// <summary>
    /// Used for buildable units: sets type, cost, damage and name, but leaves Rewarded and rank at
    /// 0.
    /// </summary>
    public Moob(int type,int speed,int health, float range, int cost, int damage, string name)
    {
        this.type = type;
        this.speed = speed;
        this.health = health;
        Maxhealth = health;
        this.range = range;
        this.damage = damage;
        this.name = name;
        this.cost = cost;
    }
}
