/*
 * Holds a serializable set of buff values with field defaults, plus an empty Buffed class; Clone
 * copies each of the five fields into a new BuffStat.
 */
using UnityEngine;

[System.Serializable]
public class BuffStat
{
    [HideInInspector]
    public int buffID;
    public float damageBuff = 0.1f;
    public float cooldownBuff = 0.1f;
    public float rangeBuff = 0.1f;
    public float regenHP = 1f;

    public BuffStat Clone()
    {
        BuffStat theStat = new BuffStat();
        theStat.buffID = buffID;
        theStat.damageBuff = damageBuff;
        theStat.cooldownBuff = cooldownBuff;
        theStat.rangeBuff = rangeBuff;
        theStat.regenHP = regenHP;

        return theStat;
    }
}

public class Buffed
{
}
