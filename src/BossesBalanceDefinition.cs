/*
 * Serializable boss settings for one inclusive wave range. Each stat pairs a base value with a
 * per-wave increment, combined as base + increment * wave. The siege and elephant quantity
 * modifiers divide the resulting unit counts.
 */
using System;

using UnityEngine;

[Serializable]
public class BossesBalanceDefinition
{
    public Faction faction;

    public int waveStart;
    public int waveEnd;

    public int gold;
    public int baseGold;

    public int xp;
    public int baseXP;
    
    public float soldiers;
    public float baseSoldiers;
    public float damageSoldiers;
    public float baseDamageSoldiers;
    public float hpSoldiers;
    public float baseHPSoldiers;
    
    public float siege;
    public float baseSiege;
    public float damageSiege;
    public float baseDamageSiege;
    public float hpSiege;
    public float baseHPSiege;

    public float elephant;
    public float baseElephant;
    public float damageElephant;
    public float baseDamageElephant;
    public float hpElephant;
    public float baseHPElephant;

    public float siegeQuantityModifier;
    public float elephantQuantityModifier;
}
