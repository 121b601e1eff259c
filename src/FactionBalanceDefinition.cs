/*
 * Serializable per-faction wave settings. BalanceModel picks the first entry whose inclusive
 * waveStart..waveEnd range holds the wave and derives gold as baseGold + gold * wave.
 */
using System;

[Serializable]
public class FactionBalanceDefinition
{
    public Faction faction;

    public int waveStart;
    public int waveEnd;
	
    public float enemies;
    public int baseEnemy;
    
    public int gold;
    public int baseGold;

    public int xp;
    public int baseXP;
	
    public float damage;
    public float baseDamage;
    
    public float hp;
    public float baseHP;
	
    public float armor;
    public float baseArmor;
	
    public float minRndArmor;
    public float minRndArmorBase;
    public float maxRndArmor;
    public float maxRndArmorBase;
    
    public float armorProb;
    public float armorProbBase;
}
