/*
 * Derives one wave's enemy count and per-enemy gold, XP, damage and HP from a faction balance that
 * grows linearly with the wave index, then hands out armor enemy by enemy. CalculateBalance must
 * run first for each wave: it fills every total and resets the armor counters that
 * GetArmorPerEnemy consumes. Each GetArmorPerEnemy call uses up one attempt, and GetArmorsAttached
 * reports only the latest call.
 */
using System;
using UnityEngine;

public class WavesModel
{
    private const int PROB_ASSIGN_ARMOR_TO_UNIT = 50;
	private Faction _currentFaction;
    private int _enemies;
    private int _totalGold;
    private float _totalXP;
    private float _totalDamage;
    private float _totalHP;
    private float _totalArmor;
    private float _armorProb;
    private int _minArmorEnemies;
    private int _maxArmorEnemies;
    private float _goldPerEnemy;
    private float _xpPerEnemy;
    private float _damagePerEnemy;
    private float _hpPerEnemy;
    private int _maxEnemiesWithArmor;
    private float _armorPerEnemy;
    private byte _armorsAttached;
    private bool _canAssignArmors;
    private int _currentEnemiesWithArmor;
    private int _attemptsGettingArmor;

	public Faction CurrentFaction {
		get {
			return _currentFaction;
		}
	}

    public int Enemies {
        get {
            return _enemies;
        }
    }

    public float XPPerEnemy{
        get { return _xpPerEnemy; }
    }

    public float GoldPerEnemy {
        get {
            return _goldPerEnemy;
        }
    }

    public float HPPerEnemy {
        get {
            return _hpPerEnemy;
        }
    }

    public float DamagePerEnemy {
        get {
            return _damagePerEnemy;
        }
    }

    public float factionDamage, factionHealth, factionArmor;

    public void CalculateBalance(int waveIndex, FactionBalanceDefinition factionBalance)
    {
        factionDamage = factionBalance.damage;
        factionHealth = factionBalance.hp;
        factionArmor = factionBalance.armor;


		_currentFaction = factionBalance.faction;

        // Example: baseEnemy 5, enemies 1.5, wave 3 gives floor(9.5) = 9 enemies.
        _enemies = (int)Math.Floor(factionBalance.baseEnemy + factionBalance.enemies * waveIndex);
        _totalGold = factionBalance.baseGold + factionBalance.gold * waveIndex;
        _totalXP = factionBalance.baseXP + factionBalance.xp * waveIndex;
        _totalDamage = factionBalance.baseDamage + factionBalance.damage * waveIndex;
        _totalHP = factionBalance.baseHP + factionBalance.hp * waveIndex;
        _totalArmor = (int)Math.Floor(factionBalance.baseArmor + factionBalance.armor * waveIndex);
        _armorProb = factionBalance.armorProbBase + factionBalance.armorProb * waveIndex;
        _minArmorEnemies = (int)Math.Floor(factionBalance.minRndArmorBase + factionBalance.minRndArmor * _enemies);
        _maxArmorEnemies = (int)Math.Floor(factionBalance.maxRndArmorBase + factionBalance.maxRndArmor * _enemies);
        // The cast avoids integer division of the int gold total; with zero enemies these float
        // divisions give infinity or NaN rather than an exception.
        _goldPerEnemy = _totalGold / (float)_enemies;
        _xpPerEnemy = _totalXP / _enemies;
        _damagePerEnemy = _totalDamage / _enemies;
        _hpPerEnemy = _totalHP / _enemies;
        // The int overload excludes its maximum, so +1 makes it inclusive: min 2, max 4 picks 2, 3
        // or 4.
        _maxEnemiesWithArmor = UnityEngine.Random.Range(_minArmorEnemies, _maxArmorEnemies + 1);
        // Total armor is split among armored enemies only; the guard avoids dividing by zero.
        _armorPerEnemy = _maxEnemiesWithArmor >= 1 ? _totalArmor / _maxEnemiesWithArmor : 0;
        // A single roll per wave decides whether any enemy gets armor.
        _canAssignArmors = UnityEngine.Random.Range(0.0f, 100.0f) <= _armorProb;
        _currentEnemiesWithArmor = 0;
        _attemptsGettingArmor = 0;
    }

    public float GetArmorPerEnemy() {
        _armorsAttached = 0;
        float armor = 0;

        if (_canAssignArmors && _currentEnemiesWithArmor < _maxEnemiesWithArmor)
        {
            _attemptsGettingArmor++;
            // Range(0, 100) yields 0 to 99, so this passes on 51 of 100 values.
            if(UnityEngine.Random.Range(0, 100) <= PROB_ASSIGN_ARMOR_TO_UNIT) {
                _armorsAttached += 1;
                _currentEnemiesWithArmor += 1;
                armor = _armorPerEnemy;

            } else if (_enemies - _attemptsGettingArmor == _maxEnemiesWithArmor){
                _armorsAttached += 1;
                _currentEnemiesWithArmor += 1;
                armor = _armorPerEnemy;
            }
        }

        return armor;
    }

    /// <summary>
    /// Only 0 or 1, since GetArmorPerEnemy resets it and adds at most one.
    /// </summary>
    public byte GetArmorsAttached() {
        return _armorsAttached;
    }
}
