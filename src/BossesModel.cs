/*
 * Turns a bosses balance definition and a wave index into unit counts, totals and per-unit stats
 * for that wave. CalculateBossBalance writes the private fields and the three public faction
 * fields. The read-only properties only return what the last call stored, so they read 0 before
 * any call. Which unit types share the gold and XP depends on whether the wave is divisible by the
 * elephant, army and siege periods in the shared game balance.
 */
using System;

using UnityEngine;

public class BossesModel
{
    private Faction _currentFaction;
    private int _soldiers;
    private int _sieges;
    private int _elephants;
    private int _totalGold;
    private float _totalXP;
    private float _totalDamageSoldiers;
    private float _totalDamageSiege;
    private float _totalDamageElephant;
    private float _totalHPSoldiers;
    private float _totalHPSiege;
    private float _totalHPElephant;
    private float _goldPerEnemy;
    private float _xpPerEnemy;
    private float _damagePerSoldiers;
    private float _damagePerSiege;
    private float _damagePerElephant;
    private float _hpPerSoldier;
    private float _hpPerSiege;
    private float _hpPerElephant;

    /// <summary>
    /// Preview stats for the wave's shown unit type, taken from the definition's per-wave fields,
    /// with armor set to 0 by each branch. When no preview branch matches they keep whatever an
    /// earlier call left.
    /// </summary>
    public float factionDamage;
    public float factionHealth;
    public float factionArmor;

    public Faction CurrentFaction
    {
        get
        {
            return _currentFaction;
        }
    }

    public int Soldiers
    {
        get
        {
            return _soldiers;
        }
    }

    public int Sieges
    {
        get
        {
            return _sieges;
        }
    }

    public int Elephants
    {
        get
        {
            return _elephants;
        }
    }

    public float HPPerSoldier
    {
        get
        {
            return _hpPerSoldier;
        }
    }

    public float HPPerSiege
    {
        get
        {
            return _hpPerSiege;
        }
    }

    public float HPPerElephant
    {
        get
        {
            return _hpPerElephant;
        }
    }

    public float DamagePerSoldier
    {
        get
        {
            return _damagePerSoldiers;
        }
    }

    public float DamagePerSiege
    {
        get
        {
            return _damagePerSiege;
        }
    }

    public float DamagePerElephant
    {
        get
        {
            return _damagePerElephant;
        }
    }

    public float GoldPerEnemy
    {
        get
        {
            return _goldPerEnemy;
        }
    }

    public float XPPerEnemy
    {
        get
        {
            return _xpPerEnemy;
        }
    }


    #region public methods    

    public void CalculateBossBalance(int waveIndex, BossesBalanceDefinition bossesBalance)
    {
        _currentFaction = bossesBalance.faction;
        // Counts are floored: baseSoldiers 5 with soldiers 1.5 at wave 3 gives Floor(9.5) = 9. Raw
        // siege and elephant counts are first divided by their quantity modifier, so base 2 plus
        // 0.5 per wave at wave 4, with modifier 2, gives 2 sieges.
        _soldiers = (int)Math.Floor(bossesBalance.baseSoldiers + (bossesBalance.soldiers * waveIndex));
        _sieges = (int)Math.Floor((bossesBalance.baseSiege + (bossesBalance.siege * waveIndex)) / bossesBalance.siegeQuantityModifier);
        _elephants = (int)Math.Floor((bossesBalance.baseElephant + (bossesBalance.elephant * waveIndex)) / bossesBalance.elephantQuantityModifier);

        _totalGold = bossesBalance.baseGold + (bossesBalance.gold * waveIndex);
        _totalXP = bossesBalance.baseXP + (bossesBalance.xp * waveIndex);
        _totalDamageSoldiers = bossesBalance.baseDamageSoldiers + (bossesBalance.damageSoldiers * waveIndex);
        _totalDamageSiege = bossesBalance.baseDamageSiege + (bossesBalance.damageSiege * waveIndex);
        _totalDamageElephant = bossesBalance.baseDamageElephant + (bossesBalance.damageElephant * waveIndex);
        _totalHPSoldiers = bossesBalance.baseHPSoldiers + (bossesBalance.hpSoldiers * waveIndex);
        _totalHPSiege = bossesBalance.baseHPSiege + (bossesBalance.hpSiege * waveIndex);
        _totalHPElephant = bossesBalance.baseHPElephant + (bossesBalance.hpElephant * waveIndex);

        int totalEnemies = 0;


        #region visual previews

        // Elephant waves are checked first and exclude the rest. Otherwise army waves count
        // soldiers, and a wave that is also a siege wave adds sieges, with siege stats replacing
        // the soldier preview. With periods 10, 5 and 15, wave 20 counts only elephants and wave
        // 15 counts soldiers plus sieges. Each period must be nonzero, since int modulo by zero
        // throws.
        if (waveIndex % ConfigPrefsController.gameBalance.waveElephantPerWave == 0)
        {
            totalEnemies += _elephants;

            factionDamage = bossesBalance.damageElephant;
            factionHealth = bossesBalance.hpElephant;
            factionArmor = 0;
        }
        else if (waveIndex % ConfigPrefsController.gameBalance.waveArmyPerWave == 0)
        {
            totalEnemies += _soldiers;

            factionDamage = bossesBalance.damageSoldiers;
            factionHealth = bossesBalance.hpSoldiers;
            factionArmor = 0;

            if (waveIndex % ConfigPrefsController.gameBalance.waveSiegePerWave == 0)
            {
                totalEnemies += _sieges;

                factionDamage = bossesBalance.damageSiege;
                factionHealth = bossesBalance.hpSiege;
                factionArmor = 0;
            }
        }

        #endregion

        // If no branch matched, or its floored count is 0, there are no enemies to share among, and
        // the per-enemy and per-unit values are 0.
        _goldPerEnemy = totalEnemies > 0 ? _totalGold / (float)totalEnemies : 0;
        // Gold is split as a float, but XP per enemy is floored: 50 XP over 9 enemies gives 5.
        _xpPerEnemy = totalEnemies > 0 ? (int)Math.Floor(_totalXP / totalEnemies) : 0;
        // Per-unit damage and health are computed for all three types regardless of branch,
        // truncated toward zero and stored as float: 100 HP over 9 soldiers gives 11.
        _damagePerSoldiers = _soldiers > 0 ? (int)(_totalDamageSoldiers / _soldiers) : 0;
        _damagePerSiege = _sieges > 0 ? (int)(_totalDamageSiege / _sieges) : 0;
        _damagePerElephant = _elephants > 0 ? (int)(_totalDamageElephant / _elephants) : 0;
        _hpPerSoldier = _soldiers > 0 ? (int)(_totalHPSoldiers / _soldiers) : 0;
        _hpPerSiege = _sieges > 0 ? (int)(_totalHPSiege / _sieges) : 0;
        _hpPerElephant = _elephants > 0 ? (int)(_totalHPElephant / _elephants) : 0;

        Debug.Log(string.Format("[Bosses Model] Siege base damage: {0}, damageSiege: {1}", bossesBalance.baseDamageSiege, bossesBalance.damageSiege));
    }

    #endregion
}
