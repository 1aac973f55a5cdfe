/*
 * Plain cooldown-and-influence pair; the int cooldown argument is widened to float, and
 * skillcontrol treats it as seconds of charge.
 */
using System;
using UnityEngine;

[Serializable]
[SerializeField]
public class Skill
{
    public int influence;

    public float cooldown;

    public string type;

    public int group;

    public Skill(int inf, int coo)
    {
        cooldown = coo;
        influence = inf;
    }

    public Skill(int inf, int coo, int group)
    {
        cooldown = coo;
        influence = inf;
        this.group = group;
    }
}
