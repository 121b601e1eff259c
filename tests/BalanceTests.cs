/*
 * Checks how the balance scene's engine object gets a game balance from the JSON file named by
 * REMOTE_CONFIG_FILE, merges it with the bundled one, and how BalanceModel, WavesModel and
 * BossesModel turn a balance into wave, boss, level-cap and difficulty values. Most tests start
 * the engine through Load and then read the static results on ConfigPrefsController,
 * RouletteController and PlayerPrefsController. The other tests set
 * ConfigPrefsController.gameBalance directly and call the models without starting the engine.
 * SceneTest's constructor clears REMOTE_CONFIG_FILE, developer mode, PlayerPrefs and the
 * pandemonium flag before each test, so no test's server or settings reach the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;

public class BalanceTests : SceneTest
{
    /// <summary>
    /// The balance scene's engine object, started with the server's JSON; a server of null leaves
    /// REMOTE_CONFIG_FILE unset. The time out is long, since the thread pool that runs the fetch may
    /// be slow to start a thread while the tests hold theirs.
    /// </summary>
    static StationEngineRemoteConfigRetriever Load(string server, float timeOut = 1000f)
    {
        // When server is null nothing is written, so the variable keeps the value set before the
        // call: unset from SceneTest's constructor, or the named pipe in the time-out test.
        if (server != null)
        {
            // A new GUID name on each call keeps one test from reading another's server text; the
            // files are left in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(file, server);
            Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", file);
        }

        // The retriever is read only after this returns, so its status and the static balance are
        // final, or TIME_OUT, by the time the asserts run.
        return Program.StartStationEngine(timeOut);
    }

    /// <summary>
    /// For example Experiment("{\"jsonVersion\": 9}") gives {"balance_v2_sufix": "exp",
    /// "balance_v2_exp": {"jsonVersion": 9}}; balance is pasted in unchanged, so it must itself be
    /// a valid JSON value.
    /// </summary>
    static string Experiment(string balance)
    {
        return "{\"balance_v2_sufix\": \"exp\", \"balance_v2_exp\": " + balance + "}";
    }

    [Fact]
    public void Load_WithoutAServerEndsInErrorWithTheBundledBalanceApplied()
    {
        // With no server file the fetch fails and the status is ERROR, yet the bundled balance
        // (jsonVersion 3) is still applied to the roulette and fast-forward settings checked
        // below.
        StationEngineRemoteConfigRetriever retriever = Load(null);

        Assert.Equal(StationEngine.ComponentStatus.ERROR, retriever.status);
        Assert.Equal(3, ConfigPrefsController.gameBalance.jsonVersion);
        Assert.True(RouletteController.featureActive);
        Assert.Equal(10, RouletteController.rouletteSpinCost);
        Assert.Equal(6, RouletteController.roulettePrizes.Length);
        Assert.Equal(0, PlayerPrefsController.defaultFastFoward);
    }

    [Fact]
    public void Waves_ComputeFromTheBundledBalanceAndHandOutArmourPerEnemy()
    {
        Load(null);
        BalanceModel model = new BalanceModel();

        // Under the bundled balance, wave 10 is expected to bring 12 Italian enemies at 10 gold
        // and 15 HP each, so GetGoldByWave(10) gives 12 × 10 = 120.
        model.CalculateWaveBalance(10);

        WavesModel waves = model.GetWavesModel();
        Assert.Equal(Faction.Italian, waves.CurrentFaction);
        Assert.Equal(12, waves.Enemies);
        Assert.Equal(10f, waves.GoldPerEnemy);
        Assert.Equal(15f, waves.HPPerEnemy);
        Assert.Equal(120, model.GetGoldByWave(10));
        // Each GetArmorPerEnemy call hands out one enemy's share, and GetArmorsAttached, read
        // right after it, is expected to be 1 exactly when that share was above zero.
        for (int enemy = 0; enemy < waves.Enemies; enemy++)
            Assert.Equal(waves.GetArmorPerEnemy() > 0, waves.GetArmorsAttached() == 1);
    }

    [Theory]
    [InlineData("local")]
    [InlineData("ghost")]
    public void Load_TheDefaultSuffixOrAnExperimentWithoutItsKeyTakesTheBundledBalance(string suffix)
    {
        // Neither suffix reaches balance_v2_exp: "local" is the default and "ghost" names a
        // balance_v2_ghost key the server lacks. The fetch still succeeds, but jsonVersion 9 is
        // ignored and the bundled 3 stays.
        StationEngineRemoteConfigRetriever retriever = Load("{\"balance_v2_sufix\": \"" + suffix + "\", \"balance_v2_exp\": {\"jsonVersion\": 9}}");

        Assert.Equal(StationEngine.ComponentStatus.INITIALIZED, retriever.status);
        Assert.Equal(3, ConfigPrefsController.gameBalance.jsonVersion);
    }

    [Fact]
    public void Merge_UnsetValuesTakeTheBundledOnesAndBoundsApply()
    {
        // The expected results show the merge rules. Fields the experiment leaves out, such as
        // jsonVersion and videoRewardNeededCount, keep their bundled values. rouletteEnabled 0 is
        // kept and turns the roulette off. A spin cost of 0 is raised to 1 and a min level of -3
        // to 0. A startSpeedFast of 4 becomes 1, speedNormal 0 becomes 0.1, speedFast 7.5 is
        // lowered to 3, a level cap of -5 becomes 0, an unlock level of 0 becomes 2, and a type of
        // 0 becomes Spear.
        Load(Experiment("{\"experimentId\": \"exp\", \"rouletteEnabled\": 0, \"rouletteSpinCost\": 0, \"rouletteMinLevel\": -3, \"startSpeedFast\": 4, " +
                        "\"speedNormal\": 0, \"speedFast\": 7.5, \"generalBaseTowerDamageLevelCap\": -5, \"generalPowerUnlockLevels_WarCry\": 0, " +
                        "\"unitStats_Roman_Spear_Type\": 0, \"bankPrice\": [1, 2], \"bankMultiplier\": [1.5, 2]}"));

        GameBalance balance = ConfigPrefsController.gameBalance;
        Assert.Equal("exp", balance.experimentId);
        Assert.Equal(3, balance.jsonVersion);
        Assert.Equal(3, RouletteController.videoRewardNeededCount);
        Assert.False(RouletteController.featureActive);
        Assert.Equal(1, RouletteController.rouletteSpinCost);
        Assert.Equal(0, RouletteController.enableTargetLevel);
        Assert.Equal(1, PlayerPrefsController.defaultFastFoward);
        Assert.Equal(0.1f, balance.speedNormal);
        Assert.Equal(3f, balance.speedFast);
        Assert.Equal(0, balance.generalBaseTowerDamageLevelCap);
        Assert.Equal(2, balance.generalPowerUnlockLevels_WarCry);
        Assert.Equal(CohortSubType.Spear, balance.unitStats_Roman_Spear_Type);
        // Both bank arrays have length 2 and are kept as sent; in the next test their lengths
        // differ, and both go back to the bundled three entries.
        Assert.Equal(new[] { 1, 2 }, balance.bankPrice);
        Assert.Equal(new[] { 1.5f, 2f }, balance.bankMultiplier);
    }

    [Fact]
    public void Merge_ArraysOfTheWrongLengthAreReplacedWhole()
    {
        // A single roulette prize, two wall levels, and bank arrays of lengths 3 and 2 are each
        // expected to be replaced whole by the bundled arrays, which have 6 prizes, 10 levels and
        // 3 bank entries. The 4 boost prices and 12 archer levels are kept as sent.
        Load(Experiment("{\"roulettePrices\": [{\"type\": 1, \"values\": [1], \"weight\": 1}], \"boostsPrices\": [1, 2, 3, 4], " +
                        "\"wallLvl\": [1, 2], \"archersLvl\": [0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11], \"bankPrice\": [1, 2, 3], \"bankMultiplier\": [1, 2]}"));

        GameBalance balance = ConfigPrefsController.gameBalance;
        Assert.Equal(6, RouletteController.roulettePrizes.Length);
        Assert.Equal(new[] { 1, 2, 3, 4 }, balance.boostsPrices);
        Assert.Equal(10, balance.wallLvl.Length);
        Assert.Equal(12, balance.archersLvl.Length);
        Assert.Equal(new[] { 100, 250, 600 }, balance.bankPrice);
        Assert.Equal(new[] { 1f, 1.2f, 1.5f }, balance.bankMultiplier);
    }

    [Fact]
    public void DeveloperMode_ReadsTheTestBalanceInsteadOfTheExperiment()
    {
        // In developer mode the retriever reads game_balance_test instead of the suffixed
        // experiment, so jsonVersion 7 wins over the experiment's 5.
        FirebaseRemoteConfig.Settings.IsDeveloperMode = true;

        Load("{\"balance_v2_sufix\": \"exp\", \"balance_v2_exp\": {\"jsonVersion\": 5}, \"game_balance_test\": {\"jsonVersion\": 7}}");

        Assert.Equal(7, ConfigPrefsController.gameBalance.jsonVersion);
        Assert.Contains("Fetch completed successfully!", Log);
    }

    [Fact]
    public void TimeOut_AppliesTheBundledBalanceAndALateFetchIsDropped()
    {
        string server = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        // mkfifo makes a named pipe whose reader blocks until something writes to it, so the fetch
        // cannot finish inside the short time out. Process.Start throws where no mkfifo program
        // can be found.
        Process.Start("mkfifo", server).WaitForExit();
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", server);

        // server is null, so Load leaves the pipe in REMOTE_CONFIG_FILE rather than writing a
        // file.
        StationEngineRemoteConfigRetriever retriever = Load(null, 1f);

        Assert.Equal(StationEngine.ComponentStatus.TIME_OUT, retriever.status);
        Assert.Equal(3, ConfigPrefsController.gameBalance.jsonVersion);
        // Writing to the pipe releases the blocked read, so jsonVersion 9 arrives only after the
        // time out. After the 200 ms sleep the status is expected to still be TIME_OUT and
        // jsonVersion still 3, so the late result is dropped.
        File.WriteAllText(server, Experiment("{\"jsonVersion\": 9}"));
        Thread.Sleep(200);
        Assert.Equal(StationEngine.ComponentStatus.TIME_OUT, retriever.status);
        Assert.Equal(3, ConfigPrefsController.gameBalance.jsonVersion);
    }

    /// <summary>
    /// The numbers keep the armour checks simple: 5 base enemies and 6 base armour, a random armour
    /// base fixed at 2 by equal min and max, and an armour probability of 100.
    /// </summary>
    static FactionBalanceDefinition FactionRange(Faction faction, int waveStart, int waveEnd)
    {
        return new FactionBalanceDefinition { faction = faction, waveStart = waveStart, waveEnd = waveEnd, baseEnemy = 5, baseArmor = 6, minRndArmorBase = 2, maxRndArmorBase = 2, armorProbBase = 100 };
    }

    /// <summary>
    /// Each unit kind has its own damage (soldiers 1, siege 2, elephant 3), so factionDamage shows
    /// which kind a wave picked.
    /// </summary>
    static BossesBalanceDefinition BossRange(Faction faction, int waveStart, int waveEnd)
    {
        return new BossesBalanceDefinition { faction = faction, waveStart = waveStart, waveEnd = waveEnd, baseSoldiers = 4, baseSiege = 2, baseElephant = 1,
                                             damageSoldiers = 1, damageSiege = 2, damageElephant = 3, siegeQuantityModifier = 1, elephantQuantityModifier = 1 };
    }

    [Fact]
    public void Ranges_PickTheWaveEntryAndFallBackToTheFirst()
    {
        // The ranges cover waves 1–10 and 11–20. Wave 15 falls in the second range, and wave 40
        // falls in neither, where the first entry is expected.
        ConfigPrefsController.gameBalance = new GameBalance
        {
            factionBalances = new[] { FactionRange(Faction.Italian, 1, 10), FactionRange(Faction.Gaul, 11, 20) },
            bossesBalances = new[] { BossRange(Faction.Iberian, 1, 10), BossRange(Faction.Carthaginian, 11, 20) },
            waveArmyPerWave = 1, waveSiegePerWave = 1, waveElephantPerWave = 1
        };
        BalanceModel model = new BalanceModel();

        model.CalculateWaveBalance(15);
        model.CalculateBossBalance(15);
        Assert.Equal(Faction.Gaul, model.GetWavesModel().CurrentFaction);
        Assert.Equal(Faction.Carthaginian, model.GetBossesModel().CurrentFaction);

        model.CalculateWaveBalance(40);
        model.CalculateBossBalance(40);
        Assert.Equal(Faction.Italian, model.GetWavesModel().CurrentFaction);
        Assert.Equal(Faction.Iberian, model.GetBossesModel().CurrentFaction);
    }

    [Theory]
    [InlineData(6, 3f, 1)]
    [InlineData(4, 2f, 6)]
    [InlineData(2, 1f, 4)]
    public void Bosses_ElephantWavesComeFirstAndSiegesJoinArmyWaves(int wave, float factionDamage, int enemies)
    {
        // With army waves every 2, siege every 4 and elephants every 3: wave 6 divides by 2 and 3
        // and is expected to be an elephant wave, with damage 3 and 1 enemy. Wave 4 is both army
        // and siege, with damage 2 and 4 soldiers plus 2 siege, so 6 enemies. Wave 2 is army only,
        // with damage 1 and 4 enemies.
        ConfigPrefsController.gameBalance = new GameBalance { waveArmyPerWave = 2, waveSiegePerWave = 4, waveElephantPerWave = 3 };
        BossesModel bosses = new BossesModel();
        BossesBalanceDefinition definition = BossRange(Faction.Gaul, 1, 10);
        // 12 gold divides evenly by each enemy count in the cases, so the checks are exact: 12, 2
        // and 3 gold each.
        definition.baseGold = 12;

        bosses.CalculateBossBalance(wave, definition);

        Assert.Equal(factionDamage, bosses.factionDamage);
        Assert.Equal(12f / enemies, bosses.GoldPerEnemy);
    }

    [Fact]
    public void Armour_IsHandedOutOnlyWhenTheWaveRollAllowsIt()
    {
        WavesModel waves = new WavesModel();
        FactionBalanceDefinition definition = FactionRange(Faction.Gaul, 1, 10);
        // A fixed seed makes the rolls, and so the test, repeat from run to run.
        UnityEngine.Random.InitState(1);

        // Two of the five enemies at most share the wave's 6 armour, however the rolls fall.
        for (int round = 0; round < 20; round++)
        {
            int armoured = 0;
            waves.CalculateBalance(1, definition);
            for (int enemy = 0; enemy < waves.Enemies; enemy++)
            {
                float armor = waves.GetArmorPerEnemy();
                // A share is either nothing or 3, half the wave's 6, so the 6 armour can reach at
                // most 6 / 3 = 2 enemies.
                Assert.Contains(armor, new[] { 0f, 3f });
                armoured += waves.GetArmorsAttached();
            }
            Assert.InRange(armoured, 1, 2);
        }

        // A negative armour probability is expected to fail every roll, leaving each enemy with no
        // armour.
        definition.armorProbBase = -1;
        waves.CalculateBalance(1, definition);
        for (int enemy = 0; enemy < waves.Enemies; enemy++)
            Assert.Equal(0f, waves.GetArmorPerEnemy());
    }

    [Fact]
    public void LevelCap_IsTheUpgradePointsInLevelsRoundedUpPlusOne()
    {
        GameBalance balance = new GameBalance { playerExperiencePointsPerLevel = 100 };
        // Zeroes every general level cap and upgrade cost found by reflection, so only the two
        // pairs set below count. Convert.ChangeType turns 0 into each field's own type so that
        // SetValue accepts it.
        foreach (FieldInfo field in typeof(GameBalance).GetFields())
        {
            if (field.Name.StartsWith("general") && (field.Name.Contains("LevelCap") || field.Name.Contains("CostUpgrade")))
                field.SetValue(balance, Convert.ChangeType(0, field.FieldType));
        }
        // Traced: 10 × 50 + 9 × 50 = 950 upgrade points. At 100 points a level that is 9.5 levels,
        // rounded up to 10, plus one gives 11.
        balance.generalPowerLevelCap_WarCry = 10;
        balance.generalPowerCostUpgrade_WarCry = 50;
        balance.generalArmyHeroDamageLevelCap = 9;
        balance.generalArmyHeroDamageCostUpgrade = 50;
        ConfigPrefsController.gameBalance = balance;

        Assert.Equal(11, new BalanceModel().GetUserLevelCap());
    }

    [Fact]
    public void Pandemonium_MultiplierGrowsWithRepeatsUpToItsMaximum()
    {
        // While pandemonium is off the multiplier is 1, whatever the repeat count. Once it is on,
        // 3 repeats give 1.5 + 3 × 0.25 = 2.25. 10 repeats would give 4, which is held at the
        // maximum 3, and only then is IsMaximumRage true.
        ConfigPrefsController.gameBalance = new GameBalance { pandemoniumDifficultyAmountBase = 1.5f, pandemoniumDifficultyAmountIncrement = 0.25f, pandemoniumDifficultyMaximum = 3f };
        BalanceModel model = new BalanceModel();
        // The repeat count is read from PlayerPrefs, so SetInt here also writes the temporary
        // prefs file that SceneTest chose.
        PlayerPrefs.SetInt(ConfigPrefsController.pandemoniumRepeatedKey, 3);
        Assert.Equal(1f, model.GetBalanceMultiplier());

        ConfigPrefsController.pandemoniumActivated = true;
        Assert.Equal(2.25f, model.GetBalanceMultiplier());
        Assert.False(model.IsMaximumRage());

        PlayerPrefs.SetInt(ConfigPrefsController.pandemoniumRepeatedKey, 10);
        Assert.Equal(3f, model.GetBalanceMultiplier());
        Assert.True(model.IsMaximumRage());
    }
}
