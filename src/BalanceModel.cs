/*
 * Derives difficulty numbers for a wave from the shared ConfigPrefsController.gameBalance
 * settings. It owns one bosses, one waves and one upgrades model, created in the constructor and
 * returned by reference, so callers see the results of later calculations. Both Calculate methods
 * resolve the wave, pick the definition whose inclusive wave range holds it, and pass both into
 * the matching model. The other methods compute the level cap, the pandemonium multiplier and a
 * wave's gold straight from the settings.
 */
using System;

using UnityEngine;

public class BalanceModel
{
    private BossesModel _bossesModel;
    private WavesModel _wavesModel;
    private UpgradesModel _upgradesModel;

    public BalanceModel()
    {
        _bossesModel = new BossesModel();
        _wavesModel = new WavesModel();
        _upgradesModel = new UpgradesModel();
    }

    public BossesModel GetBossesModel()
    {
        return _bossesModel;
    }

    public WavesModel GetWavesModel()
    {
        return _wavesModel;
    }

    public UpgradesModel GetUpgradesModel()
    {
        return _upgradesModel;
    }

    /// <summary>
    /// Passing -1, or omitting the argument, falls back to PlayerPrefsController.playerWave, so
    /// wave -1 itself can never be calculated.
    /// </summary>
    public void CalculateWaveBalance(int waveIndex = -1)
    {
        int currentWave = waveIndex != -1 ? waveIndex : PlayerPrefsController.playerWave;

        _wavesModel.CalculateBalance(currentWave, GetFactionBalance(currentWave));
    }

    public void CalculateBossBalance(int waveIndex = -1)
    {
        int currentWave = waveIndex != -1 ? waveIndex : PlayerPrefsController.playerWave;

        _bossesModel.CalculateBossBalance(currentWave, GetBossesBalance(currentWave));
    }

    // Get the player level cap from the total upgrade points
    public int GetUserLevelCap()
    {
        // Each term is an upgrade's level cap times its per-level cost, so the sum is the points
        // needed to max every listed upgrade.
        int levelCap = 0;
        GameBalance balance = ConfigPrefsController.gameBalance;

        levelCap += balance.generalPowerLevelCap_WarCry * balance.generalPowerCostUpgrade_WarCry;
        levelCap += balance.generalPowerLevelCap_Arrows * balance.generalPowerCostUpgrade_Arrows;
        levelCap += balance.generalPowerLevelCap_Boulders * balance.generalPowerCostUpgrade_Boulders;

        levelCap += balance.generalBaseTowerDamageLevelCap * balance.generalBaseTowerDamageCostUpgrade;
        levelCap += balance.generalBaseCatapultDamageLevelCap * balance.generalBaseCatapultDamageCostUpgrade;
        levelCap += balance.generalBaseArchersRangeLevelCap * balance.generalBaseArchersRangeCostUpgrade;
        levelCap += balance.generalBaseArchersDamageLevelCap * balance.generalBaseArchersDamageCostUpgrade;
        levelCap += balance.generalBaseWallHpLevelCap * balance.generalBaseWallHpCostUpgrade;
        levelCap += balance.generalBaseIncomeColonyLevelCap * balance.generalBaseIncomeColonyCostUpgrade;
        levelCap += balance.generalBaseIncomeKillLevelCap * balance.generalBaseIncomeKillCostUpgrade;
        levelCap += balance.generalBaseExperienceKillLevelCap * balance.generalBaseExperienceKillCostUpgrade;

        levelCap += balance.generalArmyMeleeDamageLevelCap * balance.generalArmyMeleeDamageCostUpgrade;
        levelCap += balance.generalArmyRangedDamageLevelCap * balance.generalArmyRangedDamageCostUpgrade;
        levelCap += balance.generalArmySiegeDamageLevelCap * balance.generalArmySiegeDamageCostUpgrade;
        levelCap += balance.generalArmySiegeHealthLevelCap * balance.generalArmySiegeHealthCostUpgrade;
        levelCap += balance.generalArmySpawnCooldownLevelCap * balance.generalArmySpawnCooldownCostUpgrade;
        levelCap += balance.generalArmyHeroHealthLevelCap * balance.generalArmyHeroHealthCostUpgrade;
        levelCap += balance.generalArmyHeroDamageLevelCap * balance.generalArmyHeroDamageCostUpgrade;
        levelCap += balance.generalArmyMercenaryCostLevelCap * balance.generalArmyMercenaryCostCostUpgrade;

        // Converts points to levels, rounding up, then adds one: 250 points at 100 per level gives
        // Ceiling(2.5) = 3, then 4.
        levelCap = (int)Math.Ceiling((float)levelCap / balance.playerExperiencePointsPerLevel) + 1;

        return levelCap;
    }

    public float GetBalanceMultiplier()
    {
        float currentMultiplier = 1;

        // Off means a multiplier of 1. On, it grows linearly with the count under
        // pandemoniumRepeatedKey, which PlayerPrefs.GetInt reads as 0 when unset: base 1.2,
        // increment 0.1 and count 3 give 1.5, clamped to a maximum of 1.4 if that is lower.
        if (ConfigPrefsController.pandemoniumActivated)
        {
            currentMultiplier *= ConfigPrefsController.gameBalance.pandemoniumDifficultyAmountBase + (ConfigPrefsController.gameBalance.pandemoniumDifficultyAmountIncrement * PlayerPrefs.GetInt(ConfigPrefsController.pandemoniumRepeatedKey));

            // Never return a multiplier higher than defined
            if (currentMultiplier > ConfigPrefsController.gameBalance.pandemoniumDifficultyMaximum)
            {
                currentMultiplier = ConfigPrefsController.gameBalance.pandemoniumDifficultyMaximum;
            }
        }

        return currentMultiplier;
    }

    public bool IsMaximumRage()
    {
        // Same formula as GetBalanceMultiplier, but it ignores the pandemonium flag and does not
        // clamp.
        float currentMultiplier = ConfigPrefsController.gameBalance.pandemoniumDifficultyAmountBase + (ConfigPrefsController.gameBalance.pandemoniumDifficultyAmountIncrement * PlayerPrefs.GetInt(ConfigPrefsController.pandemoniumRepeatedKey));

        // Float issues fix
        return currentMultiplier + .0001f >= ConfigPrefsController.gameBalance.pandemoniumDifficultyMaximum;
    }

    public int GetGoldByWave(int waveIndex = -1)
    {
        int currentWave = waveIndex != -1 ? waveIndex : PlayerPrefsController.playerWave;
        FactionBalanceDefinition definition = GetFactionBalance(currentWave);

        // Example: baseGold 50 and gold 10 at wave 7 give 50 + 70 = 120.
        return definition.baseGold + (definition.gold * currentWave);
    }


    #region private methods

    /// <summary>
    /// Returns the first definition in array order with waveStart &lt;= wave &lt;= waveEnd, so with
    /// overlapping ranges the earlier entry wins. With ranges 1-10 and 11-20, wave 15 picks the
    /// second and wave 25 falls back to element 0. An empty array throws IndexOutOfRangeException.
    /// </summary>
    private FactionBalanceDefinition GetFactionBalance(int waveIndex)
    {
        GameBalance balance = ConfigPrefsController.gameBalance;
        FactionBalanceDefinition[] balanceDefinitions = balance.factionBalances;

        for (int index = 0; index < balanceDefinitions.Length; index++)
        {
            if (balanceDefinitions[index].waveStart <= waveIndex && balanceDefinitions[index].waveEnd >= waveIndex)
            {
                return balanceDefinitions[index];
            }
        }

        return balanceDefinitions[0];
    }

    /// <summary>
    /// Same first-match lookup and element-0 fallback as GetFactionBalance, over the bosses
    /// definitions.
    /// </summary>
    private BossesBalanceDefinition GetBossesBalance(int waveIndex)
    {
        GameBalance balance = ConfigPrefsController.gameBalance;
        BossesBalanceDefinition[] balanceDefinitions = balance.bossesBalances;

        for (int index = 0; index < balanceDefinitions.Length; index++)
        {
            if (balanceDefinitions[index].waveStart <= waveIndex && balanceDefinitions[index].waveEnd >= waveIndex)
            {
                return balanceDefinitions[index];
            }
        }

        return balanceDefinitions[0];
    }

    #endregion
}
