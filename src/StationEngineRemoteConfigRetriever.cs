/*
 * Builds the game balance that the rest of the game reads through
 * ConfigPrefsController.gameBalance. It starts from a JSON resource bundled with the build and may
 * replace it with a JSON document fetched through Firebase Remote Config. Initialize loads the
 * local balance, keeps it as the fallback, registers the remote defaults and starts an
 * asynchronous fetch whose completion lands in ContinueFirebaseRemote. That callback picks either
 * the local balance or a parsed remote one. ConfigureGameBalance then fills every unset remote
 * field from the fallback, bounds the values and copies a few of them into RouletteController and
 * PlayerPrefsController. On a timeout, OnStatusChange runs ConfigureGameBalance instead, and a
 * late callback does nothing because it only acts while the status is still INITIALIZING.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase.RemoteConfig;
using UnityEngine;

/// <summary>
/// <see cref="StationEngineRemoteConfigRetriever"/> is an station engine component which sets up a number of parameters during the station engine initialization stage:
/// * force local config
/// * sets class members for holding all the gamebalances loaded, local and remote, in order to implement the default setting
/// </summary>
public class StationEngineRemoteConfigRetriever : AbstractStationEngineComponent 
{
    // True if we want to force the usage of the json file.
    public bool forceLocalConfig = false;

    /// <summary>
    /// Parsed from the bundled resource by GetLocalGameBalance and left null if that resource is
    /// missing. ContinueFirebaseRemote reuses this same object as remoteBalance in three cases: the
    /// default experiment is requested, forceLocalConfig is set, or the requested balance key is
    /// absent.
    /// </summary>
    GameBalance localGameBalance = null;
    /// <summary>
    /// Null until the fetch callback assigns it, and ConfigureGameBalance reads null as "nothing
    /// fetched". Once set, it is either a freshly parsed object or the very same object as
    /// localGameBalance. In the second case the merge reads and writes one object, which still has
    /// every bound applied to it.
    /// </summary>
    GameBalance remoteBalance = null;
    /// <summary>
    /// Holds the same reference as localGameBalance, not a copy. Whenever remoteBalance is that
    /// same object, every change the merge makes is also visible here. Each merge step reads this
    /// field without a null check, so the merge needs the local resource to have loaded.
    /// </summary>
    GameBalance fallbackBalance = null;

    /// <summary>
    /// One-entry map handed to Remote Config as in-app defaults. Reading the balance suffix key
    /// when the server sends no value for it therefore yields the default suffix, and the callback
    /// treats that suffix as a request for the local balance.
    /// </summary>
    Dictionary<string, object> defaultRemoteValues = null;
    /// <summary>
    /// Cached Remote Config settings. IsDeveloperMode sets the fetch cache lifetime and the debug
    /// logging. In the callback it also decides whether the test balance key is read in place of
    /// the experiment key.
    /// </summary>
    ConfigSettings settings = null;


    #region Initialization method
    /// <summary>
    /// At this initialization method we just attached to the delegate the typedooltipped method when the network is readdy to go
    /// </summary>
    /// <param name="stationEngine">Station engine.</param>
    public void Initialize(StationEngine stationEngine)
    {
        // Delegate to aboardt initialization status
        this.status = StationEngine.ComponentStatus.INITIALIZING;


        // Load local game balance with defaults
        GetLocalGameBalance(RemoteConfigConstants.LOCAL_JSON_FILENAME);

        // make possible to reset the stats against a fallback/failsafe mechanism
        fallbackBalance = localGameBalance;

        // Load firebase otion ConfigSettings
        settings = FirebaseRemoteConfig.Settings;
        // Debug logging in the fetch callback follows developer mode. Outside it, only the
        // unconditional lines that name the key being read are written to the log.
        debugEnabled = settings.IsDeveloperMode;

        // Assign, set defaults and try to fetch values for the FirebaseRemoteConfig since it's the best way to control different aspetcs like
        // fetchTimeInSecs, developer mode...
        defaultRemoteValues = new Dictionary<string, object>() {
            { RemoteConfigConstants.KEY_BALANCE_SUFIX, RemoteConfigConstants.DEFAULT_BALANCE_SUFIX }
        };
        // The defaults are registered before the fetch starts and before ContinueFirebaseRemote
        // calls GetValue. This way the suffix key always resolves to something, even when the
        // fetched data has no entry for it.
        FirebaseRemoteConfig.SetDefaults(defaultRemoteValues);


        // Cache expiry for the fetch. In developer mode it is zero, so each start asks the server
        // for fresh values. Otherwise it is 21600 seconds (six hours), so a start within that
        // window can be served from values fetched earlier.
        var timeFetchConfig = TimeSpan.FromSeconds((settings.IsDeveloperMode) ? 0 : 21600);

        // Initialize returns at once with the status still INITIALIZING. ContinueWith is called
        // without continuation options, so ContinueFirebaseRemote receives the finished task
        // whether it succeeded, faulted or was cancelled, and sorts these cases itself.
        FirebaseRemoteConfig.FetchAsync(timeFetchConfig).ContinueWith(ContinueFirebaseRemote);


        // convert StationEngine.ComponentStatus.TIME_OUT events on ConfigureGameBalance() method and to force to have the things ready to go
        onStatusChange.AddCallback(OnStatusChange);

    }


    /// <summary>
    /// Only TIME_OUT is acted on; every other status passes through without any effect.
    /// </summary>
    private void OnStatusChange(StationEngine.ComponentStatus status)
    {
        if (status == StationEngine.ComponentStatus.TIME_OUT)
        {
            // On a timeout, remoteBalance is still null unless the callback has already parsed
            // one, so this call normally installs the fallback balance. A callback that arrives
            // after the timeout finds the status changed and skips all of its work, including its
            // own call to ConfigureGameBalance.
            ConfigureGameBalance();
        }
    }
    #endregion
    #region private internal code
    
    // Loads the local game balance JSON from the resources
    private void GetLocalGameBalance(string fileName)
    {
        // Resources.Load takes a path relative to a Resources folder, without the file extension.
        // It returns null when no TextAsset matches, and the else branch below handles that case.
        TextAsset file = Resources.Load<TextAsset>(fileName);

        if (file != null)
        {
            string jsonLocalGame = file.text;
            // The parsed object becomes both the local balance and, through Initialize, the
            // fallback balance. Its values are therefore the ones every unset remote field is
            // filled from.
            localGameBalance = JsonUtility.FromJson<GameBalance>(jsonLocalGame);
        }
        else
        {
            // This branch only logs. localGameBalance stays null, and Initialize goes on to copy
            // that null into fallbackBalance.
            Debug.LogError("Local game balance JSON file not resources with name: " + fileName);
        }
    }

    // Perform all the post-processing required after loading the stats values
    private void ConfigureGameBalance()
    {
        // remoteBalance is null in three cases: the fetch was cancelled, the fetch faulted, or a
        // timeout called this method before the callback ran. The local balance is then installed
        // as it is, without the per-field bounds of the other branch. The statements after the
        // if/else apply the roulette and speed bounds again so that both paths meet them.
        if (remoteBalance == null)
        {
            // Try to workaround the lack of the configs loaded
            ConfigPrefsController.gameBalance = fallbackBalance;
        }
        else
        {


            // Assign values to the variables and overrides default ones just if they are properly assigned. This way incomplete or wrong JSON won't affect the game
            ConfigPrefsController.gameBalance = remoteBalance;
            // Every statement below follows one pattern. A field still holding its unset marker is
            // replaced by the fallback's value, and many results are then floored with Mathf.Max
            // or bounded with Mathf.Clamp. For numbers the marker is exactly -1 or -1f; any other
            // negative value counts as set and goes straight into the bound. gameBalance already
            // points at remoteBalance, so each assignment changes the installed balance in place.
            // jsonVersion itself takes the fallback without any bound.
            remoteBalance.jsonVersion = (remoteBalance.jsonVersion == -1) ? fallbackBalance.jsonVersion : remoteBalance.jsonVersion;
            // experimentId and waveBudget use null as their marker. Only a null reference is
            // replaced by the fallback's value, and neither field is checked further.
            remoteBalance.experimentId = remoteBalance.experimentId == null ? fallbackBalance.experimentId : remoteBalance.experimentId;
            remoteBalance.waveBudget = remoteBalance.waveBudget == null ? fallbackBalance.waveBudget : remoteBalance.waveBudget;
            remoteBalance.waveDelta = Mathf.Max((remoteBalance.waveDelta == -1f) ? fallbackBalance.waveDelta : remoteBalance.waveDelta);
            // rouletteEnabled takes the fallback only on -1 and gets no bound here. Later,
            // RouletteController.featureActive is true only when the value equals 1, so any other
            // value, such as 0 or 2, leaves the feature off.
            remoteBalance.rouletteEnabled = (remoteBalance.rouletteEnabled == -1) ? fallbackBalance.rouletteEnabled : remoteBalance.rouletteEnabled;

            // Floored at 1. A remote 0 becomes 1, while a remote -1 takes the fallback value,
            // which is floored too, so a fallback of 0 also ends as 1.
            remoteBalance.videoRewardNeededCount = Mathf.Max(remoteBalance.videoRewardNeededCount == -1 ? fallbackBalance.videoRewardNeededCount : remoteBalance.videoRewardNeededCount, 1);

            // rouletteSpinCost uses the same rule as the line above: the marker picks the
            // fallback, and the result is never below 1.
            remoteBalance.rouletteSpinCost = Mathf.Max(remoteBalance.rouletteSpinCost == -1 ? fallbackBalance.rouletteSpinCost : remoteBalance.rouletteSpinCost, 1);
            // Floored at 0. Only -1 means unset, so a remote -2 counts as set and Mathf.Max(-2, 0)
            // turns it into 0.
            remoteBalance.rouletteMinLevel = Mathf.Max(remoteBalance.rouletteMinLevel == -1 ? fallbackBalance.rouletteMinLevel : remoteBalance.rouletteMinLevel, 0);
            remoteBalance.rouletteMinExperience = Mathf.Max((remoteBalance.rouletteMinExperience == -1) ? fallbackBalance.rouletteMinExperience : remoteBalance.rouletteMinExperience, 0);
            // Hours are compared with -1f exactly and floored at 0f. A remote -0.5f is therefore
            // kept as set and becomes 0f, whereas -1f picks the fallback.
            remoteBalance.rouletteFreespinTimeInHours = Mathf.Max((remoteBalance.rouletteFreespinTimeInHours == -1f) ? fallbackBalance.rouletteFreespinTimeInHours : remoteBalance.rouletteFreespinTimeInHours, 0f);
            // roulettePrices must match the fallback length exactly. A remote array with one entry
            // more or one less than the local array is dropped whole in favour of the fallback
            // array; the two are never merged entry by entry.
            remoteBalance.roulettePrices = ((remoteBalance.roulettePrices == null) || (remoteBalance.roulettePrices.Length != fallbackBalance.roulettePrices.Length)) ? fallbackBalance.roulettePrices : remoteBalance.roulettePrices;
            // Integer clamp into 0..1. A remote 2 becomes 1, and a remote -1 takes the fallback,
            // which is clamped the same way.
            remoteBalance.startSpeedFast = Mathf.Clamp(remoteBalance.startSpeedFast == -1 ? fallbackBalance.startSpeedFast : remoteBalance.startSpeedFast, 0, 1);
            // Both speeds are clamped to 0.1..3. For example, a remote speedNormal of 5 becomes 3
            // and a remote 0 becomes 0.1. A remote -1 takes the fallback before the clamp is
            // applied.
            remoteBalance.speedNormal = Mathf.Clamp(remoteBalance.speedNormal == -1f ? fallbackBalance.speedNormal : remoteBalance.speedNormal, 0.1f, 3f);
            remoteBalance.speedFast = Mathf.Clamp(remoteBalance.speedFast == -1f ? fallbackBalance.speedFast : remoteBalance.speedFast, 0.1f, 3f);
            // For this run of arrays a remote array may be longer than the fallback but not
            // shorter. With a fallback of 10 entries, a remote array of 12 is kept and one of 8 is
            // replaced by the whole fallback array. The entries inside a kept array are not
            // checked.
            remoteBalance.wallLvl = ((remoteBalance.wallLvl == null) || (remoteBalance.wallLvl.Length < fallbackBalance.wallLvl.Length)) ? fallbackBalance.wallLvl : remoteBalance.wallLvl;
            remoteBalance.archersLvl = ((remoteBalance.archersLvl == null) || (remoteBalance.archersLvl.Length < fallbackBalance.archersLvl.Length)) ? fallbackBalance.archersLvl : remoteBalance.archersLvl;
            remoteBalance.archersStrength = ((remoteBalance.archersStrength == null) || (remoteBalance.archersStrength.Length < fallbackBalance.archersStrength.Length)) ? fallbackBalance.archersStrength : remoteBalance.archersStrength;
            // The length test reads fallbackBalance's array directly, so the local JSON has to
            // supply each of these arrays for the comparison to run.
            remoteBalance.towerLvl = ((remoteBalance.towerLvl == null) || (remoteBalance.towerLvl.Length < fallbackBalance.towerLvl.Length)) ? fallbackBalance.towerLvl : remoteBalance.towerLvl;
            remoteBalance.catapultLvl = ((remoteBalance.catapultLvl == null) || (remoteBalance.catapultLvl.Length < fallbackBalance.catapultLvl.Length)) ? fallbackBalance.catapultLvl : remoteBalance.catapultLvl;
            remoteBalance.unitsLvl = ((remoteBalance.unitsLvl == null) || (remoteBalance.unitsLvl.Length < fallbackBalance.unitsLvl.Length)) ? fallbackBalance.unitsLvl : remoteBalance.unitsLvl;
            remoteBalance.unitsSkin = ((remoteBalance.unitsSkin == null) || (remoteBalance.unitsSkin.Length < fallbackBalance.unitsSkin.Length)) ? fallbackBalance.unitsSkin : remoteBalance.unitsSkin;
            // The rule is the same as above: a null or shorter remote array is replaced by the
            // fallback array, and a longer one is kept with its extra entries.
            remoteBalance.prespawnedUnits = ((remoteBalance.prespawnedUnits == null) || (remoteBalance.prespawnedUnits.Length < fallbackBalance.prespawnedUnits.Length)) ? fallbackBalance.prespawnedUnits : remoteBalance.prespawnedUnits;
            remoteBalance.spawnTime = ((remoteBalance.spawnTime == null) || (remoteBalance.spawnTime.Length < fallbackBalance.spawnTime.Length)) ? fallbackBalance.spawnTime : remoteBalance.spawnTime;
            remoteBalance.unitsPerCohort = ((remoteBalance.unitsPerCohort == null) || (remoteBalance.unitsPerCohort.Length < fallbackBalance.unitsPerCohort.Length)) ? fallbackBalance.unitsPerCohort : remoteBalance.unitsPerCohort;
            remoteBalance.unitTypePerWeights = ((remoteBalance.unitTypePerWeights == null) || (remoteBalance.unitTypePerWeights.Length < fallbackBalance.unitTypePerWeights.Length)) ? fallbackBalance.unitTypePerWeights : remoteBalance.unitTypePerWeights;

            // Ad video values are bounded by type. The minimum wave and every counter are floored
            // at 1; the money per wave is floored at 0f; the damage base, per-try and maximum
            // values are floored at 1f. For instance, a remote counter of 0 becomes 1.
            remoteBalance.adsVideoMinWave = Mathf.Max(remoteBalance.adsVideoMinWave == -1 ? fallbackBalance.adsVideoMinWave : remoteBalance.adsVideoMinWave, 1);
            // Money per wave may be zero but not negative. A remote -3f counts as set and becomes
            // 0f, while -1f takes the fallback.
            remoteBalance.adsVideoMoneyPerWave = Mathf.Max((remoteBalance.adsVideoMoneyPerWave == -1f) ? fallbackBalance.adsVideoMoneyPerWave : remoteBalance.adsVideoMoneyPerWave, 0f);
            remoteBalance.adsVideoCounterFlag = Mathf.Max((remoteBalance.adsVideoCounterFlag == -1) ? fallbackBalance.adsVideoCounterFlag : remoteBalance.adsVideoCounterFlag, 1);
            remoteBalance.adsVideoCounterWinWave = Mathf.Max((remoteBalance.adsVideoCounterWinWave == -1) ? fallbackBalance.adsVideoCounterWinWave : remoteBalance.adsVideoCounterWinWave, 1);
            remoteBalance.adsVideoCounterLoseWave = Mathf.Max((remoteBalance.adsVideoCounterLoseWave == -1) ? fallbackBalance.adsVideoCounterLoseWave : remoteBalance.adsVideoCounterLoseWave, 1);
            remoteBalance.adsVideoCounterWinInvasion = Mathf.Max((remoteBalance.adsVideoCounterWinInvasion == -1) ? fallbackBalance.adsVideoCounterWinInvasion : remoteBalance.adsVideoCounterWinInvasion, 1);
            remoteBalance.adsVideoCounterLoseInvasion = Mathf.Max((remoteBalance.adsVideoCounterLoseInvasion == -1) ? fallbackBalance.adsVideoCounterLoseInvasion : remoteBalance.adsVideoCounterLoseInvasion, 1);
            remoteBalance.adsVideoXPReward = Mathf.Max((remoteBalance.adsVideoXPReward == -1) ? fallbackBalance.adsVideoXPReward : remoteBalance.adsVideoXPReward, 1);
            remoteBalance.adsVideoDamageCounterFlag = Mathf.Max((remoteBalance.adsVideoDamageCounterFlag == -1) ? fallbackBalance.adsVideoDamageCounterFlag : remoteBalance.adsVideoDamageCounterFlag, 1);
            // The three damage values are each floored at 1f separately. Nothing here keeps the
            // base below the maximum; each value is only kept from dropping under 1f.
            remoteBalance.adsVideoDamageBase = Mathf.Max((remoteBalance.adsVideoDamageBase == -1f) ? fallbackBalance.adsVideoDamageBase : remoteBalance.adsVideoDamageBase, 1f);
            remoteBalance.adsVideoDamagePerTry = Mathf.Max((remoteBalance.adsVideoDamagePerTry == -1f) ? fallbackBalance.adsVideoDamagePerTry : remoteBalance.adsVideoDamagePerTry, 1f);
            remoteBalance.adsVideoDamageMax = Mathf.Max((remoteBalance.adsVideoDamageMax == -1f) ? fallbackBalance.adsVideoDamageMax : remoteBalance.adsVideoDamageMax, 1f);

            // Interstitial ads use the same scheme as the video block: the minimum wave is floored
            // at 1f and each counter at 1, after the -1 marker has picked the fallback.
            remoteBalance.adsInterstitialMinWave = Mathf.Max((remoteBalance.adsInterstitialMinWave == -1f) ? fallbackBalance.adsInterstitialMinWave : remoteBalance.adsInterstitialMinWave, 1f);
            remoteBalance.adsInterstitialCounterFlag = Mathf.Max((remoteBalance.adsInterstitialCounterFlag == -1) ? fallbackBalance.adsInterstitialCounterFlag : remoteBalance.adsInterstitialCounterFlag, 1);
            remoteBalance.adsInterstitialCounterLoseWave = Mathf.Max((remoteBalance.adsInterstitialCounterLoseWave == -1) ? fallbackBalance.adsInterstitialCounterLoseWave : remoteBalance.adsInterstitialCounterLoseWave, 1);
            remoteBalance.adsInterstitialCounterWinInvasion = Mathf.Max((remoteBalance.adsInterstitialCounterWinInvasion == -1) ? fallbackBalance.adsInterstitialCounterWinInvasion : remoteBalance.adsInterstitialCounterWinInvasion, 1);
            remoteBalance.adsInterstitialCounterLoseInvasion = Mathf.Max((remoteBalance.adsInterstitialCounterLoseInvasion == -1) ? fallbackBalance.adsInterstitialCounterLoseInvasion : remoteBalance.adsInterstitialCounterLoseInvasion, 1);

            // Rating prompt values: the minimum wave is floored at 1 and the money per wave at 1f,
            // so neither can end at zero.
            remoteBalance.rateMinWave = Mathf.Max((remoteBalance.rateMinWave == -1) ? fallbackBalance.rateMinWave : remoteBalance.rateMinWave, 1);
            remoteBalance.rateMoneyPerWave = Mathf.Max((remoteBalance.rateMoneyPerWave == -1f) ? fallbackBalance.rateMoneyPerWave : remoteBalance.rateMoneyPerWave, 1f);
            // The probability is clamped to 0..1. A remote 1.5 becomes 1, a remote -0.2 becomes 0,
            // and an exact -1f takes the fallback before clamping.
            remoteBalance.rateProbability = Mathf.Clamp((remoteBalance.rateProbability == -1f) ? fallbackBalance.rateProbability : remoteBalance.rateProbability, 0f, 1f);

            // Bank timing in minutes is floored at 1. The colonies needed to unlock are floored at
            // 0, and both extra values at 0f, so zero is a valid setting for those three.
            remoteBalance.bankMinutesFullMin = Mathf.Max((remoteBalance.bankMinutesFullMin == -1) ? fallbackBalance.bankMinutesFullMin : remoteBalance.bankMinutesFullMin, 1);
            remoteBalance.bankMinutesFull = Mathf.Max((remoteBalance.bankMinutesFull == -1) ? fallbackBalance.bankMinutesFull : remoteBalance.bankMinutesFull, 1);
            remoteBalance.bankMinutesFullRepeat = Mathf.Max((remoteBalance.bankMinutesFullRepeat == -1) ? fallbackBalance.bankMinutesFullRepeat : remoteBalance.bankMinutesFullRepeat, 1);
            remoteBalance.bankColoniesRequiredToUnlock = Mathf.Max((remoteBalance.bankColoniesRequiredToUnlock == -1) ? fallbackBalance.bankColoniesRequiredToUnlock : remoteBalance.bankColoniesRequiredToUnlock, 0);
            remoteBalance.bankExtraMultiplier = Mathf.Max((remoteBalance.bankExtraMultiplier == -1f) ? fallbackBalance.bankExtraMultiplier : remoteBalance.bankExtraMultiplier, 0f);
            remoteBalance.bankExtraQualifier = Mathf.Max((remoteBalance.bankExtraQualifier == -1f) ? fallbackBalance.bankExtraQualifier : remoteBalance.bankExtraQualifier, 0f);

            // bankPrice and bankMultiplier are accepted or rejected together. Both must be
            // non-null, bankPrice must have at least one entry, and both must have the same
            // length. A remote pair of lengths 3 and 3 is kept. Lengths 3 and 2, or an empty
            // bankPrice, send both fields back to the fallback pair. The two arrays therefore
            // always come from one source.
            bool bankExcludeFallBackBalance = remoteBalance.bankPrice != null && remoteBalance.bankPrice.Length > 0 &&
                                              remoteBalance.bankMultiplier != null && remoteBalance.bankMultiplier.Length == remoteBalance.bankPrice.Length;

            remoteBalance.bankPrice = bankExcludeFallBackBalance ? remoteBalance.bankPrice : fallbackBalance.bankPrice;
            remoteBalance.bankMultiplier = bankExcludeFallBackBalance ? remoteBalance.bankMultiplier : fallbackBalance.bankMultiplier;
            // storeRubyPackAmount follows the exact-length rule, unlike the minimum-length arrays
            // above.
            remoteBalance.storeRubyPackAmount = ((remoteBalance.storeRubyPackAmount == null) || (remoteBalance.storeRubyPackAmount.Length != fallbackBalance.storeRubyPackAmount.Length)) ? fallbackBalance.storeRubyPackAmount : remoteBalance.storeRubyPackAmount;

            // Boost durations are floored at 1. A remote 0 becomes 1; a remote -1 takes the
            // fallback, which is floored as well.
            remoteBalance.xpBoostWaveDuration = Mathf.Max((remoteBalance.xpBoostWaveDuration == -1) ? fallbackBalance.xpBoostWaveDuration : remoteBalance.xpBoostWaveDuration, 1);
            remoteBalance.moneyBoostWaveDuration = Mathf.Max((remoteBalance.moneyBoostWaveDuration == -1) ? fallbackBalance.moneyBoostWaveDuration : remoteBalance.moneyBoostWaveDuration, 1);
            remoteBalance.powersBoostWaveDuration = Mathf.Max((remoteBalance.powersBoostWaveDuration == -1) ? fallbackBalance.powersBoostWaveDuration : remoteBalance.powersBoostWaveDuration, 1);
            remoteBalance.subscriptionBoostWaveDuration = Mathf.Max((remoteBalance.subscriptionBoostWaveDuration == -1) ? fallbackBalance.subscriptionBoostWaveDuration : remoteBalance.subscriptionBoostWaveDuration, 1);
            // boostsPrices also needs an exact length match with the fallback, or the fallback
            // array is used whole.
            remoteBalance.boostsPrices = ((remoteBalance.boostsPrices == null) || (remoteBalance.boostsPrices.Length != fallbackBalance.boostsPrices.Length)) ? fallbackBalance.boostsPrices : remoteBalance.boostsPrices;
            remoteBalance.freeMoneyBoostDuration = Mathf.Max((remoteBalance.freeMoneyBoostDuration == -1) ? fallbackBalance.freeMoneyBoostDuration : remoteBalance.freeMoneyBoostDuration, 1);

            // Free item wave and free gems are floored at 1, so neither can be turned off by
            // sending 0.
            remoteBalance.waveFreeItem = Mathf.Max((remoteBalance.waveFreeItem == -1) ? fallbackBalance.waveFreeItem : remoteBalance.waveFreeItem, 1);
            remoteBalance.freeGems = Mathf.Max((remoteBalance.freeGems == -1) ? fallbackBalance.freeGems : remoteBalance.freeGems, 1);

            // Per-wave counts for army, siege and elephant are each floored at 1.
            remoteBalance.waveArmyPerWave = Mathf.Max((remoteBalance.waveArmyPerWave == -1) ? fallbackBalance.waveArmyPerWave : remoteBalance.waveArmyPerWave, 1);
            remoteBalance.waveSiegePerWave = Mathf.Max((remoteBalance.waveSiegePerWave == -1) ? fallbackBalance.waveSiegePerWave : remoteBalance.waveSiegePerWave, 1);
            remoteBalance.waveElephantPerWave = Mathf.Max((remoteBalance.waveElephantPerWave == -1) ? fallbackBalance.waveElephantPerWave : remoteBalance.waveElephantPerWave, 1);
            // The barbarian cost and multiplier fall back only when null. Unlike the unit arrays
            // above, they have no length check against the fallback.
            remoteBalance.waveBarbariansCost = (remoteBalance.waveBarbariansCost == null) ? fallbackBalance.waveBarbariansCost : remoteBalance.waveBarbariansCost;
            remoteBalance.waveBarbariansMultiplier = (remoteBalance.waveBarbariansMultiplier == null) ? fallbackBalance.waveBarbariansMultiplier : remoteBalance.waveBarbariansMultiplier;

            // Invasion reference values are floored at 1f. A remote 0.5f becomes 1f.
            remoteBalance.invasionIndexReferenceArchers = Mathf.Max((remoteBalance.invasionIndexReferenceArchers == -1f) ? fallbackBalance.invasionIndexReferenceArchers : remoteBalance.invasionIndexReferenceArchers, 1f);
            remoteBalance.invasionIndexReferenceSoldiers = Mathf.Max((remoteBalance.invasionIndexReferenceSoldiers == -1f) ? fallbackBalance.invasionIndexReferenceSoldiers : remoteBalance.invasionIndexReferenceSoldiers, 1f);
            remoteBalance.invasionIndexReferenceTowers = Mathf.Max((remoteBalance.invasionIndexReferenceTowers == -1f) ? fallbackBalance.invasionIndexReferenceTowers : remoteBalance.invasionIndexReferenceTowers, 1f);
            remoteBalance.invasionIndexReferenceCatapults = Mathf.Max((remoteBalance.invasionIndexReferenceCatapults == -1f) ? fallbackBalance.invasionIndexReferenceCatapults : remoteBalance.invasionIndexReferenceCatapults, 1f);
            remoteBalance.invasionIndexReferenceWalls = Mathf.Max((remoteBalance.invasionIndexReferenceWalls == -1f) ? fallbackBalance.invasionIndexReferenceWalls : remoteBalance.invasionIndexReferenceWalls, 1f);

            // Each enemy unit class (melee, spear, ranged, cavalry, siege, elephant) gets the same
            // five bounds. Hp and attack are at least 1f, ranged attack at least 0.1f, and defence
            // and increment at least 0f. For example, a remote AttackRanged_Base of 0 becomes 0.1
            // and a remote defence of -3 becomes 0, while an exact -1 takes the fallback.
            remoteBalance.waveUnitsMelee_Hp_Base = Mathf.Max((remoteBalance.waveUnitsMelee_Hp_Base == -1f) ? fallbackBalance.waveUnitsMelee_Hp_Base : remoteBalance.waveUnitsMelee_Hp_Base, 1f);
            remoteBalance.waveUnitsMelee_Attack_Base = Mathf.Max((remoteBalance.waveUnitsMelee_Attack_Base == -1f) ? fallbackBalance.waveUnitsMelee_Attack_Base : remoteBalance.waveUnitsMelee_Attack_Base, 1f);
            remoteBalance.waveUnitsMelee_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsMelee_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsMelee_AttackRanged_Base : remoteBalance.waveUnitsMelee_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsMelee_Defence_Base = Mathf.Max((remoteBalance.waveUnitsMelee_Defence_Base == -1f) ? fallbackBalance.waveUnitsMelee_Defence_Base : remoteBalance.waveUnitsMelee_Defence_Base, 0f);
            remoteBalance.waveUnitsMelee_Increment = Mathf.Max((remoteBalance.waveUnitsMelee_Increment == -1f) ? fallbackBalance.waveUnitsMelee_Increment : remoteBalance.waveUnitsMelee_Increment, 0f);

            remoteBalance.waveUnitsSpear_Hp_Base = Mathf.Max((remoteBalance.waveUnitsSpear_Hp_Base == -1f) ? fallbackBalance.waveUnitsSpear_Hp_Base : remoteBalance.waveUnitsSpear_Hp_Base, 1f);
            remoteBalance.waveUnitsSpear_Attack_Base = Mathf.Max((remoteBalance.waveUnitsSpear_Attack_Base == -1f) ? fallbackBalance.waveUnitsSpear_Attack_Base : remoteBalance.waveUnitsSpear_Attack_Base, 1f);
            remoteBalance.waveUnitsSpear_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsSpear_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsSpear_AttackRanged_Base : remoteBalance.waveUnitsSpear_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsSpear_Defence_Base = Mathf.Max((remoteBalance.waveUnitsSpear_Defence_Base == -1f) ? fallbackBalance.waveUnitsSpear_Defence_Base : remoteBalance.waveUnitsSpear_Defence_Base, 0f);
            remoteBalance.waveUnitsSpear_Increment = Mathf.Max((remoteBalance.waveUnitsSpear_Increment == -1f) ? fallbackBalance.waveUnitsSpear_Increment : remoteBalance.waveUnitsSpear_Increment, 0f);

            remoteBalance.waveUnitsRanged_Hp_Base = Mathf.Max((remoteBalance.waveUnitsRanged_Hp_Base == -1f) ? fallbackBalance.waveUnitsRanged_Hp_Base : remoteBalance.waveUnitsRanged_Hp_Base, 1f);
            remoteBalance.waveUnitsRanged_Attack_Base = Mathf.Max((remoteBalance.waveUnitsRanged_Attack_Base == -1f) ? fallbackBalance.waveUnitsRanged_Attack_Base : remoteBalance.waveUnitsRanged_Attack_Base, 1f);
            remoteBalance.waveUnitsRanged_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsRanged_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsRanged_AttackRanged_Base : remoteBalance.waveUnitsRanged_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsRanged_Defence_Base = Mathf.Max((remoteBalance.waveUnitsRanged_Defence_Base == -1f) ? fallbackBalance.waveUnitsRanged_Defence_Base : remoteBalance.waveUnitsRanged_Defence_Base, 0f);
            remoteBalance.waveUnitsRanged_Increment = Mathf.Max((remoteBalance.waveUnitsRanged_Increment == -1f) ? fallbackBalance.waveUnitsRanged_Increment : remoteBalance.waveUnitsRanged_Increment, 0f);

            // Cavalry uses the same five bounds as the melee block.
            remoteBalance.waveUnitsCavalry_Hp_Base = Mathf.Max((remoteBalance.waveUnitsCavalry_Hp_Base == -1f) ? fallbackBalance.waveUnitsCavalry_Hp_Base : remoteBalance.waveUnitsCavalry_Hp_Base, 1f);
            remoteBalance.waveUnitsCavalry_Attack_Base = Mathf.Max((remoteBalance.waveUnitsCavalry_Attack_Base == -1f) ? fallbackBalance.waveUnitsCavalry_Attack_Base : remoteBalance.waveUnitsCavalry_Attack_Base, 1f);
            remoteBalance.waveUnitsCavalry_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsCavalry_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsCavalry_AttackRanged_Base : remoteBalance.waveUnitsCavalry_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsCavalry_Defence_Base = Mathf.Max((remoteBalance.waveUnitsCavalry_Defence_Base == -1f) ? fallbackBalance.waveUnitsCavalry_Defence_Base : remoteBalance.waveUnitsCavalry_Defence_Base, 0f);
            remoteBalance.waveUnitsCavalry_Increment = Mathf.Max((remoteBalance.waveUnitsCavalry_Increment == -1f) ? fallbackBalance.waveUnitsCavalry_Increment : remoteBalance.waveUnitsCavalry_Increment, 0f);

            remoteBalance.waveUnitsSiege_Hp_Base = Mathf.Max((remoteBalance.waveUnitsSiege_Hp_Base == -1f) ? fallbackBalance.waveUnitsSiege_Hp_Base : remoteBalance.waveUnitsSiege_Hp_Base, 1f);
            remoteBalance.waveUnitsSiege_Attack_Base = Mathf.Max((remoteBalance.waveUnitsSiege_Attack_Base == -1f) ? fallbackBalance.waveUnitsSiege_Attack_Base : remoteBalance.waveUnitsSiege_Attack_Base, 1f);
            remoteBalance.waveUnitsSiege_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsSiege_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsSiege_AttackRanged_Base : remoteBalance.waveUnitsSiege_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsSiege_Defence_Base = Mathf.Max((remoteBalance.waveUnitsSiege_Defence_Base == -1f) ? fallbackBalance.waveUnitsSiege_Defence_Base : remoteBalance.waveUnitsSiege_Defence_Base, 0f);
            remoteBalance.waveUnitsSiege_Increment = Mathf.Max((remoteBalance.waveUnitsSiege_Increment == -1f) ? fallbackBalance.waveUnitsSiege_Increment : remoteBalance.waveUnitsSiege_Increment, 0f);

            remoteBalance.waveUnitsElephant_Hp_Base = Mathf.Max((remoteBalance.waveUnitsElephant_Hp_Base == -1f) ? fallbackBalance.waveUnitsElephant_Hp_Base : remoteBalance.waveUnitsElephant_Hp_Base, 1f);
            remoteBalance.waveUnitsElephant_Attack_Base = Mathf.Max((remoteBalance.waveUnitsElephant_Attack_Base == -1f) ? fallbackBalance.waveUnitsElephant_Attack_Base : remoteBalance.waveUnitsElephant_Attack_Base, 1f);
            remoteBalance.waveUnitsElephant_AttackRanged_Base = Mathf.Max((remoteBalance.waveUnitsElephant_AttackRanged_Base == -1f) ? fallbackBalance.waveUnitsElephant_AttackRanged_Base : remoteBalance.waveUnitsElephant_AttackRanged_Base, 0.1f);
            remoteBalance.waveUnitsElephant_Defence_Base = Mathf.Max((remoteBalance.waveUnitsElephant_Defence_Base == -1f) ? fallbackBalance.waveUnitsElephant_Defence_Base : remoteBalance.waveUnitsElephant_Defence_Base, 0f);
            remoteBalance.waveUnitsElephant_Increment = Mathf.Max((remoteBalance.waveUnitsElephant_Increment == -1f) ? fallbackBalance.waveUnitsElephant_Increment : remoteBalance.waveUnitsElephant_Increment, 0f);

            // waveRomanTime is floored at 1f. waveRomanEachTime falls back only when null and is
            // not checked otherwise.
            remoteBalance.waveRomanTime = Mathf.Max((remoteBalance.waveRomanTime == -1f) ? fallbackBalance.waveRomanTime : remoteBalance.waveRomanTime, 1f);
            remoteBalance.waveRomanEachTime = (remoteBalance.waveRomanEachTime == null) ? fallbackBalance.waveRomanEachTime : remoteBalance.waveRomanEachTime;

            // Spawn timings are floored at 0f, so a zero start delay or zero per-unit time is
            // allowed.
            remoteBalance.spawnTimeStartPlayer = Mathf.Max((remoteBalance.spawnTimeStartPlayer == -1f) ? fallbackBalance.spawnTimeStartPlayer : remoteBalance.spawnTimeStartPlayer, 0f);
            remoteBalance.spawnTimeStartBarbarian = Mathf.Max((remoteBalance.spawnTimeStartBarbarian == -1f) ? fallbackBalance.spawnTimeStartBarbarian : remoteBalance.spawnTimeStartBarbarian, 0f);
            remoteBalance.spawnTimeIncrementBase = Mathf.Max((remoteBalance.spawnTimeIncrementBase == -1f) ? fallbackBalance.spawnTimeIncrementBase : remoteBalance.spawnTimeIncrementBase, 0f);
            remoteBalance.spawnTimeRequiredPerUnit = Mathf.Max((remoteBalance.spawnTimeRequiredPerUnit == -1f) ? fallbackBalance.spawnTimeRequiredPerUnit : remoteBalance.spawnTimeRequiredPerUnit, 0f);

            // XP per level and total waves XP are floored at 1, so neither can be set to zero.
            remoteBalance.playerExperiencePointsPerLevel = Mathf.Max((remoteBalance.playerExperiencePointsPerLevel == -1) ? fallbackBalance.playerExperiencePointsPerLevel : remoteBalance.playerExperiencePointsPerLevel, 1);
            remoteBalance.totalWavesXP = Mathf.Max((remoteBalance.totalWavesXP == -1) ? fallbackBalance.totalWavesXP : remoteBalance.totalWavesXP, 1);

            // Counter bonuses are floored at 0f. Sending 0 removes a bonus; any negative value
            // other than -1f ends as 0f.
            remoteBalance.bonusDamageSpearVsMounted = Mathf.Max((remoteBalance.bonusDamageSpearVsMounted == -1f) ? fallbackBalance.bonusDamageSpearVsMounted : remoteBalance.bonusDamageSpearVsMounted, 0f);
            remoteBalance.bonusDamageMountedVsJavaline = Mathf.Max((remoteBalance.bonusDamageMountedVsJavaline == -1f) ? fallbackBalance.bonusDamageMountedVsJavaline : remoteBalance.bonusDamageMountedVsJavaline, 0f);
            remoteBalance.bonusDamageJavalineVsSpear = Mathf.Max((remoteBalance.bonusDamageJavalineVsSpear == -1f) ? fallbackBalance.bonusDamageJavalineVsSpear : remoteBalance.bonusDamageJavalineVsSpear, 0f);
            remoteBalance.bonusSmallAmmoVsSoldier = Mathf.Max((remoteBalance.bonusSmallAmmoVsSoldier == -1f) ? fallbackBalance.bonusSmallAmmoVsSoldier : remoteBalance.bonusSmallAmmoVsSoldier, 0f);
            remoteBalance.bonusBigAmmoVsSiege = Mathf.Max((remoteBalance.bonusBigAmmoVsSiege == -1f) ? fallbackBalance.bonusBigAmmoVsSiege : remoteBalance.bonusBigAmmoVsSiege, 0f);

            // upgradeLvlCohort falls back only when null; its contents and length are taken as
            // sent.
            remoteBalance.upgradeLvlCohort = (remoteBalance.upgradeLvlCohort == null) ? fallbackBalance.upgradeLvlCohort : remoteBalance.upgradeLvlCohort;

            // Each upgrade track has three fields with the same bounds: its maximum is at least 1,
            // its base price at least 0 and its price multiplier at least 1f. For example, a
            // remote upgradeWallMax of 0 becomes 1, a base price of -5 becomes 0 and a multiplier
            // of 0.5 becomes 1.
            remoteBalance.upgradeWallMax = Mathf.Max((remoteBalance.upgradeWallMax == -1) ? fallbackBalance.upgradeWallMax : remoteBalance.upgradeWallMax, 1);
            remoteBalance.upgradePriceWallBase = Mathf.Max((remoteBalance.upgradePriceWallBase == -1) ? fallbackBalance.upgradePriceWallBase : remoteBalance.upgradePriceWallBase, 0);
            remoteBalance.upgradePriceWallMultiplier = Mathf.Max((remoteBalance.upgradePriceWallMultiplier == -1f) ? fallbackBalance.upgradePriceWallMultiplier : remoteBalance.upgradePriceWallMultiplier, 1f);
            remoteBalance.upgradeArchersMax = Mathf.Max((remoteBalance.upgradeArchersMax == -1) ? fallbackBalance.upgradeArchersMax : remoteBalance.upgradeArchersMax, 1);
            remoteBalance.upgradePriceArchersBase = Mathf.Max((remoteBalance.upgradePriceArchersBase == -1) ? fallbackBalance.upgradePriceArchersBase : remoteBalance.upgradePriceArchersBase, 0);
            remoteBalance.upgradePriceArchersMultiplier = Mathf.Max((remoteBalance.upgradePriceArchersMultiplier == -1f) ? fallbackBalance.upgradePriceArchersMultiplier : remoteBalance.upgradePriceArchersMultiplier, 1f);
            remoteBalance.upgradeTowerMax = Mathf.Max((remoteBalance.upgradeTowerMax == -1) ? fallbackBalance.upgradeTowerMax : remoteBalance.upgradeTowerMax, 1);
            remoteBalance.upgradePriceTowerBase = Mathf.Max((remoteBalance.upgradePriceTowerBase == -1) ? fallbackBalance.upgradePriceTowerBase : remoteBalance.upgradePriceTowerBase, 0);
            remoteBalance.upgradePriceTowerMultiplier = Mathf.Max((remoteBalance.upgradePriceTowerMultiplier == -1f) ? fallbackBalance.upgradePriceTowerMultiplier : remoteBalance.upgradePriceTowerMultiplier, 1f);
            remoteBalance.upgradeCatapultMax = Mathf.Max((remoteBalance.upgradeCatapultMax == -1) ? fallbackBalance.upgradeCatapultMax : remoteBalance.upgradeCatapultMax, 1);
            remoteBalance.upgradePriceCatapultBase = Mathf.Max((remoteBalance.upgradePriceCatapultBase == -1) ? fallbackBalance.upgradePriceCatapultBase : remoteBalance.upgradePriceCatapultBase, 0);
            remoteBalance.upgradePriceCatapultMultiplier = Mathf.Max((remoteBalance.upgradePriceCatapultMultiplier == -1f) ? fallbackBalance.upgradePriceCatapultMultiplier : remoteBalance.upgradePriceCatapultMultiplier, 1f);

            // The tower and catapult ammo tracks repeat the three-field pattern: maximum at least
            // 1, base price at least 0, multiplier at least 1f.
            remoteBalance.upgradeTowerAmmoSmallMax = Mathf.Max((remoteBalance.upgradeTowerAmmoSmallMax == -1) ? fallbackBalance.upgradeTowerAmmoSmallMax : remoteBalance.upgradeTowerAmmoSmallMax, 1);
            remoteBalance.upgradePriceTowerAmmoSmallBase = Mathf.Max((remoteBalance.upgradePriceTowerAmmoSmallBase == -1) ? fallbackBalance.upgradePriceTowerAmmoSmallBase : remoteBalance.upgradePriceTowerAmmoSmallBase, 0);
            remoteBalance.upgradePriceTowerAmmoSmallMultiplier = Mathf.Max((remoteBalance.upgradePriceTowerAmmoSmallMultiplier == -1f) ? fallbackBalance.upgradePriceTowerAmmoSmallMultiplier : remoteBalance.upgradePriceTowerAmmoSmallMultiplier, 1f);
            remoteBalance.upgradeTowerAmmoBigMax = Mathf.Max((remoteBalance.upgradeTowerAmmoBigMax == -1) ? fallbackBalance.upgradeTowerAmmoBigMax : remoteBalance.upgradeTowerAmmoBigMax, 1);
            remoteBalance.upgradePriceTowerAmmoBigBase = Mathf.Max((remoteBalance.upgradePriceTowerAmmoBigBase == -1) ? fallbackBalance.upgradePriceTowerAmmoBigBase : remoteBalance.upgradePriceTowerAmmoBigBase, 0);
            remoteBalance.upgradePriceTowerAmmoBigMultiplier = Mathf.Max((remoteBalance.upgradePriceTowerAmmoBigMultiplier == -1f) ? fallbackBalance.upgradePriceTowerAmmoBigMultiplier : remoteBalance.upgradePriceTowerAmmoBigMultiplier, 1f);
            remoteBalance.upgradeCatapultAmmoSmallMax = Mathf.Max((remoteBalance.upgradeCatapultAmmoSmallMax == -1) ? fallbackBalance.upgradeCatapultAmmoSmallMax : remoteBalance.upgradeCatapultAmmoSmallMax, 1);
            remoteBalance.upgradePriceCatapultAmmoSmallBase = Mathf.Max((remoteBalance.upgradePriceCatapultAmmoSmallBase == -1) ? fallbackBalance.upgradePriceCatapultAmmoSmallBase : remoteBalance.upgradePriceCatapultAmmoSmallBase, 0);
            remoteBalance.upgradePriceCatapultAmmoSmallMultiplier = Mathf.Max((remoteBalance.upgradePriceCatapultAmmoSmallMultiplier == -1f) ? fallbackBalance.upgradePriceCatapultAmmoSmallMultiplier : remoteBalance.upgradePriceCatapultAmmoSmallMultiplier, 1f);
            remoteBalance.upgradeCatapultAmmoBigMax = Mathf.Max((remoteBalance.upgradeCatapultAmmoBigMax == -1) ? fallbackBalance.upgradeCatapultAmmoBigMax : remoteBalance.upgradeCatapultAmmoBigMax, 1);
            remoteBalance.upgradePriceCatapultAmmoBigBase = Mathf.Max((remoteBalance.upgradePriceCatapultAmmoBigBase == -1) ? fallbackBalance.upgradePriceCatapultAmmoBigBase : remoteBalance.upgradePriceCatapultAmmoBigBase, 0);
            remoteBalance.upgradePriceCatapultAmmoBigMultiplier = Mathf.Max((remoteBalance.upgradePriceCatapultAmmoBigMultiplier == -1f) ? fallbackBalance.upgradePriceCatapultAmmoBigMultiplier : remoteBalance.upgradePriceCatapultAmmoBigMultiplier, 1f);

            // Hero upgrades differ in one place: the base price is floored at 1 rather than 0.
            // upgradeHeroWithRubiesPrice falls back only when null.
            remoteBalance.upgradeHeroMax = Mathf.Max((remoteBalance.upgradeHeroMax == -1) ? fallbackBalance.upgradeHeroMax : remoteBalance.upgradeHeroMax, 1);
            remoteBalance.upgradePriceHeroBase = Mathf.Max((remoteBalance.upgradePriceHeroBase == -1) ? fallbackBalance.upgradePriceHeroBase : remoteBalance.upgradePriceHeroBase, 1);
            remoteBalance.upgradePriceHeroMultiplier = Mathf.Max((remoteBalance.upgradePriceHeroMultiplier == -1f) ? fallbackBalance.upgradePriceHeroMultiplier : remoteBalance.upgradePriceHeroMultiplier, 1f);
            remoteBalance.upgradeHeroWithRubiesPrice = (remoteBalance.upgradeHeroWithRubiesPrice == null) ? fallbackBalance.upgradeHeroWithRubiesPrice : remoteBalance.upgradeHeroWithRubiesPrice;

            // The wall life values and the two overall cooldowns are floored at 1f. The base and
            // per-level cooldown parts below are floored at 0f, so a level step can add nothing
            // but never subtract.
            remoteBalance.lifeWallBase = Mathf.Max((remoteBalance.lifeWallBase == -1f) ? fallbackBalance.lifeWallBase : remoteBalance.lifeWallBase, 1f);
            remoteBalance.lifePerWallLevel = Mathf.Max((remoteBalance.lifePerWallLevel == -1f) ? fallbackBalance.lifePerWallLevel : remoteBalance.lifePerWallLevel, 1f);
            remoteBalance.cooldownTower = Mathf.Max((remoteBalance.cooldownTower == -1f) ? fallbackBalance.cooldownTower : remoteBalance.cooldownTower, 1f);
            remoteBalance.cooldownTowerBase = Mathf.Max((remoteBalance.cooldownTowerBase == -1f) ? fallbackBalance.cooldownTowerBase : remoteBalance.cooldownTowerBase, 0f);
            remoteBalance.cooldownTowerPerLevel = Mathf.Max((remoteBalance.cooldownTowerPerLevel == -1f) ? fallbackBalance.cooldownTowerPerLevel : remoteBalance.cooldownTowerPerLevel, 0f);
            remoteBalance.cooldownCatapult = Mathf.Max((remoteBalance.cooldownCatapult == -1f) ? fallbackBalance.cooldownCatapult : remoteBalance.cooldownCatapult, 1f);
            remoteBalance.cooldownCatapultBase = Mathf.Max((remoteBalance.cooldownCatapultBase == -1f) ? fallbackBalance.cooldownCatapultBase : remoteBalance.cooldownCatapultBase, 0f);
            remoteBalance.cooldownCatapultPerLevel = Mathf.Max((remoteBalance.cooldownCatapultPerLevel == -1f) ? fallbackBalance.cooldownCatapultPerLevel : remoteBalance.cooldownCatapultPerLevel, 0f);
            // All ammo damage values, both base and per level, are floored at 0f.
            remoteBalance.damageTowerAmmoSmallBase = Mathf.Max((remoteBalance.damageTowerAmmoSmallBase == -1f) ? fallbackBalance.damageTowerAmmoSmallBase : remoteBalance.damageTowerAmmoSmallBase, 0f);
            remoteBalance.damageTowerAmmoSmallPerLevel = Mathf.Max((remoteBalance.damageTowerAmmoSmallPerLevel == -1f) ? fallbackBalance.damageTowerAmmoSmallPerLevel : remoteBalance.damageTowerAmmoSmallPerLevel, 0f);
            remoteBalance.damageTowerAmmoBigBase = Mathf.Max((remoteBalance.damageTowerAmmoBigBase == -1f) ? fallbackBalance.damageTowerAmmoBigBase : remoteBalance.damageTowerAmmoBigBase, 0f);
            remoteBalance.damageTowerAmmoBigPerLevel = Mathf.Max((remoteBalance.damageTowerAmmoBigPerLevel == -1f) ? fallbackBalance.damageTowerAmmoBigPerLevel : remoteBalance.damageTowerAmmoBigPerLevel, 0f);
            remoteBalance.damageCatapultAmmoSmallBase = Mathf.Max((remoteBalance.damageCatapultAmmoSmallBase == -1f) ? fallbackBalance.damageCatapultAmmoSmallBase : remoteBalance.damageCatapultAmmoSmallBase, 0f);
            remoteBalance.damageCatapultAmmoSmallPerLevel = Mathf.Max((remoteBalance.damageCatapultAmmoSmallPerLevel == -1f) ? fallbackBalance.damageCatapultAmmoSmallPerLevel : remoteBalance.damageCatapultAmmoSmallPerLevel, 0f);
            remoteBalance.damageCatapultAmmoBigBase = Mathf.Max((remoteBalance.damageCatapultAmmoBigBase == -1f) ? fallbackBalance.damageCatapultAmmoBigBase : remoteBalance.damageCatapultAmmoBigBase, 0f);
            remoteBalance.damageCatapultAmmoBigPerLevel = Mathf.Max((remoteBalance.damageCatapultAmmoBigPerLevel == -1f) ? fallbackBalance.damageCatapultAmmoBigPerLevel : remoteBalance.damageCatapultAmmoBigPerLevel, 0f);
            // Colony income time is floored at 1f, so a remote 0 becomes 1.
            remoteBalance.colonyIncomeTime = Mathf.Max((remoteBalance.colonyIncomeTime == -1f) ? fallbackBalance.colonyIncomeTime : remoteBalance.colonyIncomeTime, 1f);

            // WarCry AbilityAttribute
            remoteBalance.generalPowerLevelCap_WarCry = Mathf.Max((remoteBalance.generalPowerLevelCap_WarCry == -1) ? fallbackBalance.generalPowerLevelCap_WarCry : remoteBalance.generalPowerLevelCap_WarCry, 1);
            // The upgrade cost is floored at 1, as is the level cap on the line above.
            remoteBalance.generalPowerCostUpgrade_WarCry = Mathf.Max((remoteBalance.generalPowerCostUpgrade_WarCry == -1) ? fallbackBalance.generalPowerCostUpgrade_WarCry : remoteBalance.generalPowerCostUpgrade_WarCry, 1);
            // The unlock-level fields use 0 as their unset marker rather than -1. Mathf.Max
            // returns an int, so the result is cast back to byte. A remote 0 takes the fallback,
            // and a fallback of 0 then ends as 1.
            remoteBalance.generalPowerUnlockLevels_WarCry = (byte)Mathf.Max((remoteBalance.generalPowerUnlockLevels_WarCry == 0) ? fallbackBalance.generalPowerUnlockLevels_WarCry : remoteBalance.generalPowerUnlockLevels_WarCry, 1);
            // Uses the -1 marker with a cast back to short. A fallback of 0 or below ends as 1.
            remoteBalance.generalPowerUserLevel_WarCry = (short)Mathf.Max((remoteBalance.generalPowerUserLevel_WarCry == -1) ? fallbackBalance.generalPowerUserLevel_WarCry : remoteBalance.generalPowerUserLevel_WarCry, 1);

            // Arrows Ability
            remoteBalance.generalPowerLevelCap_Arrows = Mathf.Max((remoteBalance.generalPowerLevelCap_Arrows == -1) ? fallbackBalance.generalPowerLevelCap_Arrows : remoteBalance.generalPowerLevelCap_Arrows, 1);
            remoteBalance.generalPowerCostUpgrade_Arrows = Mathf.Max((remoteBalance.generalPowerCostUpgrade_Arrows == -1) ? fallbackBalance.generalPowerCostUpgrade_Arrows : remoteBalance.generalPowerCostUpgrade_Arrows, 1);
            // Same as for the war cry: 0 marks unset and the result is cast back to byte with a
            // floor of 1.
            remoteBalance.generalPowerUnlockLevels_Arrows = (byte)Mathf.Max((remoteBalance.generalPowerUnlockLevels_Arrows == 0) ? fallbackBalance.generalPowerUnlockLevels_Arrows : remoteBalance.generalPowerUnlockLevels_Arrows, 1);
            remoteBalance.generalPowerUserLevel_Arrows = (short)Mathf.Max((remoteBalance.generalPowerUserLevel_Arrows == -1) ? fallbackBalance.generalPowerUserLevel_Arrows : remoteBalance.generalPowerUserLevel_Arrows, 1);

            // Boulders Ability
            remoteBalance.generalPowerLevelCap_Boulders = Mathf.Max((remoteBalance.generalPowerLevelCap_Boulders == -1) ? fallbackBalance.generalPowerLevelCap_Boulders : remoteBalance.generalPowerLevelCap_Boulders, 1);
            remoteBalance.generalPowerCostUpgrade_Boulders = Mathf.Max((remoteBalance.generalPowerCostUpgrade_Boulders == -1) ? fallbackBalance.generalPowerCostUpgrade_Boulders : remoteBalance.generalPowerCostUpgrade_Boulders, 1);
            // The boulder unlock levels use 0 as the marker, the other three fields use -1, and
            // all four are floored at 1.
            remoteBalance.generalPowerUnlockLevels_Boulders = (byte)Mathf.Max((remoteBalance.generalPowerUnlockLevels_Boulders == 0) ? fallbackBalance.generalPowerUnlockLevels_Boulders : remoteBalance.generalPowerUnlockLevels_Boulders, 1);
            remoteBalance.generalPowerUserLevel_Boulders = (short)Mathf.Max((remoteBalance.generalPowerUserLevel_Boulders == -1) ? fallbackBalance.generalPowerUserLevel_Boulders : remoteBalance.generalPowerUserLevel_Boulders, 1);

            // WarCryDamage
            remoteBalance.generalPowerWarCryDamageBase = Mathf.Max((remoteBalance.generalPowerWarCryDamageBase == -1f) ? fallbackBalance.generalPowerWarCryDamageBase : remoteBalance.generalPowerWarCryDamageBase, 0f);
            // Damage per level is floored at 0f, so a power can have flat damage across levels.
            remoteBalance.generalPowerWarCryDamagePerLevel = Mathf.Max((remoteBalance.generalPowerWarCryDamagePerLevel == -1f) ? fallbackBalance.generalPowerWarCryDamagePerLevel : remoteBalance.generalPowerWarCryDamagePerLevel, 0f);

            // WarCryDuration
            remoteBalance.generalPowerWarCryDurationBase = Mathf.Max((remoteBalance.generalPowerWarCryDurationBase == -1f) ? fallbackBalance.generalPowerWarCryDurationBase : remoteBalance.generalPowerWarCryDurationBase, 0f);
            remoteBalance.generalPowerWarCryDurationPerLevel = Mathf.Max((remoteBalance.generalPowerWarCryDurationPerLevel == -1f) ? fallbackBalance.generalPowerWarCryDurationPerLevel : remoteBalance.generalPowerWarCryDurationPerLevel, 0f);

            // WarCryCooldown
            remoteBalance.generalPowerWarCryCooldown = Mathf.Max((remoteBalance.generalPowerWarCryCooldown == -1f) ? fallbackBalance.generalPowerWarCryCooldown : remoteBalance.generalPowerWarCryCooldown, 0f);
            // The cooldown values are each floored at 0f separately. Base and per-level parts are
            // bounded independently of the overall cooldown on the line above.
            remoteBalance.generalPowerWarCryCooldownBase = Mathf.Max((remoteBalance.generalPowerWarCryCooldownBase == -1f) ? fallbackBalance.generalPowerWarCryCooldownBase : remoteBalance.generalPowerWarCryCooldownBase, 0f);
            remoteBalance.generalPowerWarCryCooldownPerLevel = Mathf.Max((remoteBalance.generalPowerWarCryCooldownPerLevel == -1f) ? fallbackBalance.generalPowerWarCryCooldownPerLevel : remoteBalance.generalPowerWarCryCooldownPerLevel, 0f);

            // The boulder damage and cooldown values follow the war cry rules: each is floored at
            // 0f.
            remoteBalance.generalPowerBouldersDamageBase = Mathf.Max((remoteBalance.generalPowerBouldersDamageBase == -1f) ? fallbackBalance.generalPowerBouldersDamageBase : remoteBalance.generalPowerBouldersDamageBase, 0f);
            remoteBalance.generalPowerBouldersDamagePerLevel = Mathf.Max((remoteBalance.generalPowerBouldersDamagePerLevel == -1f) ? fallbackBalance.generalPowerBouldersDamagePerLevel : remoteBalance.generalPowerBouldersDamagePerLevel, 0f);
            remoteBalance.generalPowerBouldersCooldown = Mathf.Max((remoteBalance.generalPowerBouldersCooldown == -1f) ? fallbackBalance.generalPowerBouldersCooldown : remoteBalance.generalPowerBouldersCooldown, 0f);
            remoteBalance.generalPowerBouldersCooldownBase = Mathf.Max((remoteBalance.generalPowerBouldersCooldownBase == -1f) ? fallbackBalance.generalPowerBouldersCooldownBase : remoteBalance.generalPowerBouldersCooldownBase, 0f);
            remoteBalance.generalPowerBouldersCooldownPerLevel = Mathf.Max((remoteBalance.generalPowerBouldersCooldownPerLevel == -1f) ? fallbackBalance.generalPowerBouldersCooldownPerLevel : remoteBalance.generalPowerBouldersCooldownPerLevel, 0f);

            // Arrow damage base and per level are floored at 0f.
            remoteBalance.generalPowerArrowsDamageBase = Mathf.Max((remoteBalance.generalPowerArrowsDamageBase == -1f) ? fallbackBalance.generalPowerArrowsDamageBase : remoteBalance.generalPowerArrowsDamageBase, 0f);
            remoteBalance.generalPowerArrowsDamagePerLevel = Mathf.Max((remoteBalance.generalPowerArrowsDamagePerLevel == -1f) ? fallbackBalance.generalPowerArrowsDamagePerLevel : remoteBalance.generalPowerArrowsDamagePerLevel, 0f);

            // generalPowerArrowsCooldown
            remoteBalance.generalPowerArrowsCooldown = Mathf.Max((remoteBalance.generalPowerArrowsCooldown == -1f) ? fallbackBalance.generalPowerArrowsCooldown : remoteBalance.generalPowerArrowsCooldown, 0f);
            remoteBalance.generalPowerArrowsCooldownBase = Mathf.Max((remoteBalance.generalPowerArrowsCooldownBase == -1f) ? fallbackBalance.generalPowerArrowsCooldownBase : remoteBalance.generalPowerArrowsCooldownBase, 0f);
            remoteBalance.generalPowerArrowsCooldownPerLevel = Mathf.Max((remoteBalance.generalPowerArrowsCooldownPerLevel == -1f) ? fallbackBalance.generalPowerArrowsCooldownPerLevel : remoteBalance.generalPowerArrowsCooldownPerLevel, 0f);

            // These general upgrades come in threes. The level cap and upgrade cost are both
            // floored at 0 and cast back to short from the int that Mathf.Max returns. The
            // per-level float is floored at 0f. Unlike the power level caps above, a cap of 0 is
            // allowed here.
            remoteBalance.generalBaseTowerDamageLevelCap = (short)Mathf.Max((remoteBalance.generalBaseTowerDamageLevelCap == -1) ? fallbackBalance.generalBaseTowerDamageLevelCap : remoteBalance.generalBaseTowerDamageLevelCap, 0);
            remoteBalance.generalBaseTowerDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseTowerDamageCostUpgrade == -1) ? fallbackBalance.generalBaseTowerDamageCostUpgrade : remoteBalance.generalBaseTowerDamageCostUpgrade, 0);
            remoteBalance.generalBaseTowerDamagePerLevel = Mathf.Max((remoteBalance.generalBaseTowerDamagePerLevel == -1f) ? fallbackBalance.generalBaseTowerDamagePerLevel : remoteBalance.generalBaseTowerDamagePerLevel, 0f);

            // The catapult damage track repeats the cap, cost and per-level pattern with floors of
            // 0.
            remoteBalance.generalBaseCatapultDamageLevelCap = (short)Mathf.Max((remoteBalance.generalBaseCatapultDamageLevelCap == -1) ? fallbackBalance.generalBaseCatapultDamageLevelCap : remoteBalance.generalBaseCatapultDamageLevelCap, 0);
            remoteBalance.generalBaseCatapultDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseCatapultDamageCostUpgrade == -1) ? fallbackBalance.generalBaseCatapultDamageCostUpgrade : remoteBalance.generalBaseCatapultDamageCostUpgrade, 0);
            remoteBalance.generalBaseCatapultDamagePerLevel = Mathf.Max((remoteBalance.generalBaseCatapultDamagePerLevel == -1f) ? fallbackBalance.generalBaseCatapultDamagePerLevel : remoteBalance.generalBaseCatapultDamagePerLevel, 0f);

            remoteBalance.generalBaseArchersRangeLevelCap = (short)Mathf.Max((remoteBalance.generalBaseArchersRangeLevelCap == -1) ? fallbackBalance.generalBaseArchersRangeLevelCap : remoteBalance.generalBaseArchersRangeLevelCap, 0);
            remoteBalance.generalBaseArchersRangeCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseArchersRangeCostUpgrade == -1) ? fallbackBalance.generalBaseArchersRangeCostUpgrade : remoteBalance.generalBaseArchersRangeCostUpgrade, 0);
            remoteBalance.generalBaseArchersRangePerLevel = Mathf.Max((remoteBalance.generalBaseArchersRangePerLevel == -1f) ? fallbackBalance.generalBaseArchersRangePerLevel : remoteBalance.generalBaseArchersRangePerLevel, 0f);

            remoteBalance.generalBaseArchersDamageLevelCap = (short)Mathf.Max((remoteBalance.generalBaseArchersDamageLevelCap == -1) ? fallbackBalance.generalBaseArchersDamageLevelCap : remoteBalance.generalBaseArchersDamageLevelCap, 0);
            remoteBalance.generalBaseArchersDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseArchersDamageCostUpgrade == -1) ? fallbackBalance.generalBaseArchersDamageCostUpgrade : remoteBalance.generalBaseArchersDamageCostUpgrade, 0);
            remoteBalance.generalBaseArchersDamagePerLevel = Mathf.Max((remoteBalance.generalBaseArchersDamagePerLevel == -1f) ? fallbackBalance.generalBaseArchersDamagePerLevel : remoteBalance.generalBaseArchersDamagePerLevel, 0f);

            // Wall hp uses the same three-field pattern: cap and cost cast to short with a floor
            // of 0, and per level floored at 0f.
            remoteBalance.generalBaseWallHpLevelCap = (short)Mathf.Max((remoteBalance.generalBaseWallHpLevelCap == -1) ? fallbackBalance.generalBaseWallHpLevelCap : remoteBalance.generalBaseWallHpLevelCap, 0);
            remoteBalance.generalBaseWallHpCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseWallHpCostUpgrade == -1) ? fallbackBalance.generalBaseWallHpCostUpgrade : remoteBalance.generalBaseWallHpCostUpgrade, 0);
            remoteBalance.generalBaseWallHpPerLevel = Mathf.Max((remoteBalance.generalBaseWallHpPerLevel == -1f) ? fallbackBalance.generalBaseWallHpPerLevel : remoteBalance.generalBaseWallHpPerLevel, 0f);

            remoteBalance.generalBaseIncomeColonyLevelCap = (short)Mathf.Max((remoteBalance.generalBaseIncomeColonyLevelCap == -1) ? fallbackBalance.generalBaseIncomeColonyLevelCap : remoteBalance.generalBaseIncomeColonyLevelCap, 0);
            remoteBalance.generalBaseIncomeColonyCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseIncomeColonyCostUpgrade == -1) ? fallbackBalance.generalBaseIncomeColonyCostUpgrade : remoteBalance.generalBaseIncomeColonyCostUpgrade, 0);
            remoteBalance.generalBaseIncomeColonyPerLevel = Mathf.Max((remoteBalance.generalBaseIncomeColonyPerLevel == -1f) ? fallbackBalance.generalBaseIncomeColonyPerLevel : remoteBalance.generalBaseIncomeColonyPerLevel, 0f);

            remoteBalance.generalBaseIncomeKillLevelCap = (short)Mathf.Max((remoteBalance.generalBaseIncomeKillLevelCap == -1) ? fallbackBalance.generalBaseIncomeKillLevelCap : remoteBalance.generalBaseIncomeKillLevelCap, 0);
            remoteBalance.generalBaseIncomeKillCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseIncomeKillCostUpgrade == -1) ? fallbackBalance.generalBaseIncomeKillCostUpgrade : remoteBalance.generalBaseIncomeKillCostUpgrade, 0);
            remoteBalance.generalBaseIncomeKillPerLevel = Mathf.Max((remoteBalance.generalBaseIncomeKillPerLevel == -1f) ? fallbackBalance.generalBaseIncomeKillPerLevel : remoteBalance.generalBaseIncomeKillPerLevel, 0f);

            remoteBalance.generalBaseExperienceKillLevelCap = (short)Mathf.Max((remoteBalance.generalBaseExperienceKillLevelCap == -1) ? fallbackBalance.generalBaseExperienceKillLevelCap : remoteBalance.generalBaseExperienceKillLevelCap, 0);
            remoteBalance.generalBaseExperienceKillCostUpgrade = (short)Mathf.Max((remoteBalance.generalBaseExperienceKillCostUpgrade == -1) ? fallbackBalance.generalBaseExperienceKillCostUpgrade : remoteBalance.generalBaseExperienceKillCostUpgrade, 0);
            remoteBalance.generalBaseExperienceKillPerLevel = Mathf.Max((remoteBalance.generalBaseExperienceKillPerLevel == -1f) ? fallbackBalance.generalBaseExperienceKillPerLevel : remoteBalance.generalBaseExperienceKillPerLevel, 0f);

            // The army upgrades reuse the base upgrade pattern: short cap and cost floored at 0,
            // and a float per level floored at 0f.
            remoteBalance.generalArmyMeleeDamageLevelCap = (short)Mathf.Max((remoteBalance.generalArmyMeleeDamageLevelCap == -1) ? fallbackBalance.generalArmyMeleeDamageLevelCap : remoteBalance.generalArmyMeleeDamageLevelCap, 0);
            remoteBalance.generalArmyMeleeDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmyMeleeDamageCostUpgrade == -1) ? fallbackBalance.generalArmyMeleeDamageCostUpgrade : remoteBalance.generalArmyMeleeDamageCostUpgrade, 0);
            remoteBalance.generalArmyMeleeDamagePerLevel = Mathf.Max((remoteBalance.generalArmyMeleeDamagePerLevel == -1f) ? fallbackBalance.generalArmyMeleeDamagePerLevel : remoteBalance.generalArmyMeleeDamagePerLevel, 0f);

            remoteBalance.generalArmyRangedDamageLevelCap = (short)Mathf.Max((remoteBalance.generalArmyRangedDamageLevelCap == -1) ? fallbackBalance.generalArmyRangedDamageLevelCap : remoteBalance.generalArmyRangedDamageLevelCap, 0);
            remoteBalance.generalArmyRangedDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmyRangedDamageCostUpgrade == -1) ? fallbackBalance.generalArmyRangedDamageCostUpgrade : remoteBalance.generalArmyRangedDamageCostUpgrade, 0);
            remoteBalance.generalArmyRangedDamagePerLevel = Mathf.Max((remoteBalance.generalArmyRangedDamagePerLevel == -1f) ? fallbackBalance.generalArmyRangedDamagePerLevel : remoteBalance.generalArmyRangedDamagePerLevel, 0f);

            remoteBalance.generalArmySiegeDamageLevelCap = (short)Mathf.Max((remoteBalance.generalArmySiegeDamageLevelCap == -1) ? fallbackBalance.generalArmySiegeDamageLevelCap : remoteBalance.generalArmySiegeDamageLevelCap, 0);
            remoteBalance.generalArmySiegeDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmySiegeDamageCostUpgrade == -1) ? fallbackBalance.generalArmySiegeDamageCostUpgrade : remoteBalance.generalArmySiegeDamageCostUpgrade, 0);
            remoteBalance.generalArmySiegeDamagePerLevel = Mathf.Max((remoteBalance.generalArmySiegeDamagePerLevel == -1f) ? fallbackBalance.generalArmySiegeDamagePerLevel : remoteBalance.generalArmySiegeDamagePerLevel, 0f);

            remoteBalance.generalArmySiegeHealthLevelCap = (short)Mathf.Max((remoteBalance.generalArmySiegeHealthLevelCap == -1) ? fallbackBalance.generalArmySiegeHealthLevelCap : remoteBalance.generalArmySiegeHealthLevelCap, 0);
            remoteBalance.generalArmySiegeHealthCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmySiegeHealthCostUpgrade == -1) ? fallbackBalance.generalArmySiegeHealthCostUpgrade : remoteBalance.generalArmySiegeHealthCostUpgrade, 0);
            remoteBalance.generalArmySiegeHealthPerLevel = Mathf.Max((remoteBalance.generalArmySiegeHealthPerLevel == -1f) ? fallbackBalance.generalArmySiegeHealthPerLevel : remoteBalance.generalArmySiegeHealthPerLevel, 0f);

            remoteBalance.generalArmySpawnCooldownLevelCap = (short)Mathf.Max((remoteBalance.generalArmySpawnCooldownLevelCap == -1) ? fallbackBalance.generalArmySpawnCooldownLevelCap : remoteBalance.generalArmySpawnCooldownLevelCap, 0);
            remoteBalance.generalArmySpawnCooldownCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmySpawnCooldownCostUpgrade == -1) ? fallbackBalance.generalArmySpawnCooldownCostUpgrade : remoteBalance.generalArmySpawnCooldownCostUpgrade, 0);
            // The spawn cooldown has no PerLevel suffix but is bounded the same way, at 0f.
            remoteBalance.generalArmySpawnCooldown = Mathf.Max((remoteBalance.generalArmySpawnCooldown == -1f) ? fallbackBalance.generalArmySpawnCooldown : remoteBalance.generalArmySpawnCooldown, 0f);

            remoteBalance.generalArmyHeroHealthLevelCap = (short)Mathf.Max((remoteBalance.generalArmyHeroHealthLevelCap == -1) ? fallbackBalance.generalArmyHeroHealthLevelCap : remoteBalance.generalArmyHeroHealthLevelCap, 0);
            remoteBalance.generalArmyHeroHealthCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmyHeroHealthCostUpgrade == -1) ? fallbackBalance.generalArmyHeroHealthCostUpgrade : remoteBalance.generalArmyHeroHealthCostUpgrade, 0);
            remoteBalance.generalArmyHeroHealthPerLevel = Mathf.Max((remoteBalance.generalArmyHeroHealthPerLevel == -1f) ? fallbackBalance.generalArmyHeroHealthPerLevel : remoteBalance.generalArmyHeroHealthPerLevel, 0f);

            remoteBalance.generalArmyHeroDamageLevelCap = (short)Mathf.Max((remoteBalance.generalArmyHeroDamageLevelCap == -1) ? fallbackBalance.generalArmyHeroDamageLevelCap : remoteBalance.generalArmyHeroDamageLevelCap, 0);
            remoteBalance.generalArmyHeroDamageCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmyHeroDamageCostUpgrade == -1) ? fallbackBalance.generalArmyHeroDamageCostUpgrade : remoteBalance.generalArmyHeroDamageCostUpgrade, 0);
            remoteBalance.generalArmyHeroDamagePerLevel = Mathf.Max((remoteBalance.generalArmyHeroDamagePerLevel == -1f) ? fallbackBalance.generalArmyHeroDamagePerLevel : remoteBalance.generalArmyHeroDamagePerLevel, 0f);

            // Mercenary cost follows the same pattern, including the cast of cap and cost back to
            // short.
            remoteBalance.generalArmyMercenaryCostLevelCap = (short)Mathf.Max((remoteBalance.generalArmyMercenaryCostLevelCap == -1) ? fallbackBalance.generalArmyMercenaryCostLevelCap : remoteBalance.generalArmyMercenaryCostLevelCap, 0);
            remoteBalance.generalArmyMercenaryCostCostUpgrade = (short)Mathf.Max((remoteBalance.generalArmyMercenaryCostCostUpgrade == -1) ? fallbackBalance.generalArmyMercenaryCostCostUpgrade : remoteBalance.generalArmyMercenaryCostCostUpgrade, 0);
            remoteBalance.generalArmyMercenaryCostPerLevel = Mathf.Max((remoteBalance.generalArmyMercenaryCostPerLevel == -1f) ? fallbackBalance.generalArmyMercenaryCostPerLevel : remoteBalance.generalArmyMercenaryCostPerLevel, 0f);



            // Hero bonuses are floored at 0f and have no upper bound, so a remote value larger
            // than the fallback is kept as sent.
            remoteBalance.heroeRomanCommanderAttack = Mathf.Max((remoteBalance.heroeRomanCommanderAttack == -1f) ? fallbackBalance.heroeRomanCommanderAttack : remoteBalance.heroeRomanCommanderAttack, 0f);
            remoteBalance.heroeRomanCommanderHealth = Mathf.Max((remoteBalance.heroeRomanCommanderHealth == -1f) ? fallbackBalance.heroeRomanCommanderHealth : remoteBalance.heroeRomanCommanderHealth, 0f);

            remoteBalance.heroeBarbarianCommanderFear = Mathf.Max((remoteBalance.heroeBarbarianCommanderFear == -1f) ? fallbackBalance.heroeBarbarianCommanderFear : remoteBalance.heroeBarbarianCommanderFear, 0f);

            // The critical hit chance and damage are only floored at 0f. A remote 1.5 stays 1.5
            // after this step.
            remoteBalance.heroeGladiatorCriticalHitChance = Mathf.Max((remoteBalance.heroeGladiatorCriticalHitChance == -1f) ? fallbackBalance.heroeGladiatorCriticalHitChance : remoteBalance.heroeGladiatorCriticalHitChance, 0f);
            remoteBalance.heroeGladiatorCriticalHitDamage = Mathf.Max((remoteBalance.heroeGladiatorCriticalHitDamage == -1f) ? fallbackBalance.heroeGladiatorCriticalHitDamage : remoteBalance.heroeGladiatorCriticalHitDamage, 0f);

            remoteBalance.heroeArcaniExtraMoney = Mathf.Max((remoteBalance.heroeArcaniExtraMoney == -1f) ? fallbackBalance.heroeArcaniExtraMoney : remoteBalance.heroeArcaniExtraMoney, 0f);

            // The hero stat arrays fall back only when null; their length is not compared with the
            // fallback.
            remoteBalance.unitStats_Hero_Hp = (remoteBalance.unitStats_Hero_Hp == null) ? fallbackBalance.unitStats_Hero_Hp : remoteBalance.unitStats_Hero_Hp;
            remoteBalance.unitStats_Hero_Attack = (remoteBalance.unitStats_Hero_Attack == null) ? fallbackBalance.unitStats_Hero_Attack : remoteBalance.unitStats_Hero_Attack;
            remoteBalance.unitStats_Hero_RangedAttack = (remoteBalance.unitStats_Hero_RangedAttack == null) ? fallbackBalance.unitStats_Hero_RangedAttack : remoteBalance.unitStats_Hero_RangedAttack;
            remoteBalance.unitStats_Hero_Defence = (remoteBalance.unitStats_Hero_Defence == null) ? fallbackBalance.unitStats_Hero_Defence : remoteBalance.unitStats_Hero_Defence;
            // Hero cost and hp per level are floored at 1f; attack, ranged attack and defence per
            // level at 0f.
            remoteBalance.unitStats_Hero_Cost = Mathf.Max((remoteBalance.unitStats_Hero_Cost == -1f) ? fallbackBalance.unitStats_Hero_Cost : remoteBalance.unitStats_Hero_Cost, 1f);
            remoteBalance.unitStats_Hero_Hp_PerLevel = Mathf.Max((remoteBalance.unitStats_Hero_Hp_PerLevel == -1f) ? fallbackBalance.unitStats_Hero_Hp_PerLevel : remoteBalance.unitStats_Hero_Hp_PerLevel, 1f);
            remoteBalance.unitStats_Hero_Attack_PerLevel = Mathf.Max((remoteBalance.unitStats_Hero_Attack_PerLevel == -1f) ? fallbackBalance.unitStats_Hero_Attack_PerLevel : remoteBalance.unitStats_Hero_Attack_PerLevel, 0f);
            remoteBalance.unitStats_Hero_RangedAttack_PerLevel = Mathf.Max((remoteBalance.unitStats_Hero_RangedAttack_PerLevel == -1f) ? fallbackBalance.unitStats_Hero_RangedAttack_PerLevel : remoteBalance.unitStats_Hero_RangedAttack_PerLevel, 0f);
            remoteBalance.unitStats_Hero_Defence_PerLevel = Mathf.Max((remoteBalance.unitStats_Hero_Defence_PerLevel == -1f) ? fallbackBalance.unitStats_Hero_Defence_PerLevel : remoteBalance.unitStats_Hero_Defence_PerLevel, 0f);

            // The archer attack base is floored at 1f and the attack per level at 0f.
            remoteBalance.unitStats_Roman_Archer_AttackBase = Mathf.Max((remoteBalance.unitStats_Roman_Archer_AttackBase == -1f) ? fallbackBalance.unitStats_Roman_Archer_AttackBase : remoteBalance.unitStats_Roman_Archer_AttackBase, 1f);
            remoteBalance.unitStats_Roman_Archer_AttackPerLevel = Mathf.Max((remoteBalance.unitStats_Roman_Archer_AttackPerLevel == -1f) ? fallbackBalance.unitStats_Roman_Archer_AttackPerLevel : remoteBalance.unitStats_Roman_Archer_AttackPerLevel, 0f);

            // Each Roman unit class gets the same block: integer stats, an enum type, two price
            // arrays and a float cost. Hp and defence are floored at 1 and ranged attack at 0.
            // Melee attack is floored at 1, while spear, ranged, mounted and siege attack are
            // floored at 0. Every _Upgrade step is floored at 1.
            remoteBalance.unitStats_Roman_Melee_Hp = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Hp == -1) ? fallbackBalance.unitStats_Roman_Melee_Hp : remoteBalance.unitStats_Roman_Melee_Hp, 1);
            remoteBalance.unitStats_Roman_Melee_Attack = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Attack == -1) ? fallbackBalance.unitStats_Roman_Melee_Attack : remoteBalance.unitStats_Roman_Melee_Attack, 1);
            remoteBalance.unitStats_Roman_Melee_RangedAttack = Mathf.Max((remoteBalance.unitStats_Roman_Melee_RangedAttack == -1) ? fallbackBalance.unitStats_Roman_Melee_RangedAttack : remoteBalance.unitStats_Roman_Melee_RangedAttack, 0);
            remoteBalance.unitStats_Roman_Melee_Defence = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Defence == -1) ? fallbackBalance.unitStats_Roman_Melee_Defence : remoteBalance.unitStats_Roman_Melee_Defence, 1);
            // Unit types use CohortSubType.Null as their marker, so only that value is replaced by
            // the fallback's type.
            remoteBalance.unitStats_Roman_Melee_Type = (remoteBalance.unitStats_Roman_Melee_Type == CohortSubType.Null) ? fallbackBalance.unitStats_Roman_Melee_Type : remoteBalance.unitStats_Roman_Melee_Type;
            remoteBalance.unitStats_Roman_Melee_Hp_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Hp_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Melee_Hp_Upgrade : remoteBalance.unitStats_Roman_Melee_Hp_Upgrade, 1);
            remoteBalance.unitStats_Roman_Melee_Attack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Attack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Melee_Attack_Upgrade : remoteBalance.unitStats_Roman_Melee_Attack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Melee_RangedAttack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Melee_RangedAttack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Melee_RangedAttack_Upgrade : remoteBalance.unitStats_Roman_Melee_RangedAttack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Melee_Defence_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Defence_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Melee_Defence_Upgrade : remoteBalance.unitStats_Roman_Melee_Defence_Upgrade, 1);
            // Price base and multiplier fall back only when null, with no length check against the
            // fallback.
            remoteBalance.unitStats_Roman_Melee_Price_Base = (remoteBalance.unitStats_Roman_Melee_Price_Base == null) ? fallbackBalance.unitStats_Roman_Melee_Price_Base : remoteBalance.unitStats_Roman_Melee_Price_Base;
            remoteBalance.unitStats_Roman_Melee_Price_Multiplier = (remoteBalance.unitStats_Roman_Melee_Price_Multiplier == null) ? fallbackBalance.unitStats_Roman_Melee_Price_Multiplier : remoteBalance.unitStats_Roman_Melee_Price_Multiplier;
            // Roman unit costs are floored at 0f, so a zero cost is allowed.
            remoteBalance.unitStats_Roman_Melee_Cost = Mathf.Max((remoteBalance.unitStats_Roman_Melee_Cost == -1f) ? fallbackBalance.unitStats_Roman_Melee_Cost : remoteBalance.unitStats_Roman_Melee_Cost, 0f);

            remoteBalance.unitStats_Roman_Spear_Hp = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Hp == -1) ? fallbackBalance.unitStats_Roman_Spear_Hp : remoteBalance.unitStats_Roman_Spear_Hp, 1);
            remoteBalance.unitStats_Roman_Spear_Attack = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Attack == -1) ? fallbackBalance.unitStats_Roman_Spear_Attack : remoteBalance.unitStats_Roman_Spear_Attack, 0);
            remoteBalance.unitStats_Roman_Spear_RangedAttack = Mathf.Max((remoteBalance.unitStats_Roman_Spear_RangedAttack == -1) ? fallbackBalance.unitStats_Roman_Spear_RangedAttack : remoteBalance.unitStats_Roman_Spear_RangedAttack, 0);
            remoteBalance.unitStats_Roman_Spear_Defence = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Defence == -1) ? fallbackBalance.unitStats_Roman_Spear_Defence : remoteBalance.unitStats_Roman_Spear_Defence, 1);
            remoteBalance.unitStats_Roman_Spear_Type = (remoteBalance.unitStats_Roman_Spear_Type == CohortSubType.Null) ? fallbackBalance.unitStats_Roman_Spear_Type : remoteBalance.unitStats_Roman_Spear_Type;
            remoteBalance.unitStats_Roman_Spear_Hp_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Hp_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Spear_Hp_Upgrade : remoteBalance.unitStats_Roman_Spear_Hp_Upgrade, 1);
            remoteBalance.unitStats_Roman_Spear_Attack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Attack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Spear_Attack_Upgrade : remoteBalance.unitStats_Roman_Spear_Attack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Spear_RangedAttack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Spear_RangedAttack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Spear_RangedAttack_Upgrade : remoteBalance.unitStats_Roman_Spear_RangedAttack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Spear_Defence_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Defence_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Spear_Defence_Upgrade : remoteBalance.unitStats_Roman_Spear_Defence_Upgrade, 1);
            remoteBalance.unitStats_Roman_Spear_Price_Base = (remoteBalance.unitStats_Roman_Spear_Price_Base == null) ? fallbackBalance.unitStats_Roman_Spear_Price_Base : remoteBalance.unitStats_Roman_Spear_Price_Base;
            remoteBalance.unitStats_Roman_Spear_Price_Multiplier = (remoteBalance.unitStats_Roman_Spear_Price_Multiplier == null) ? fallbackBalance.unitStats_Roman_Spear_Price_Multiplier : remoteBalance.unitStats_Roman_Spear_Price_Multiplier;
            remoteBalance.unitStats_Roman_Spear_Cost = Mathf.Max((remoteBalance.unitStats_Roman_Spear_Cost == -1f) ? fallbackBalance.unitStats_Roman_Spear_Cost : remoteBalance.unitStats_Roman_Spear_Cost, 0f);

            // The ranged block follows the spear block: attack floored at 0, hp and defence at 1.
            remoteBalance.unitStats_Roman_Ranged_Hp = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Hp == -1) ? fallbackBalance.unitStats_Roman_Ranged_Hp : remoteBalance.unitStats_Roman_Ranged_Hp, 1);
            remoteBalance.unitStats_Roman_Ranged_Attack = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Attack == -1) ? fallbackBalance.unitStats_Roman_Ranged_Attack : remoteBalance.unitStats_Roman_Ranged_Attack, 0);
            remoteBalance.unitStats_Roman_Ranged_RangedAttack = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_RangedAttack == -1) ? fallbackBalance.unitStats_Roman_Ranged_RangedAttack : remoteBalance.unitStats_Roman_Ranged_RangedAttack, 0);
            remoteBalance.unitStats_Roman_Ranged_Defence = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Defence == -1) ? fallbackBalance.unitStats_Roman_Ranged_Defence : remoteBalance.unitStats_Roman_Ranged_Defence, 1);
            remoteBalance.unitStats_Roman_Ranged_Type = (remoteBalance.unitStats_Roman_Ranged_Type == CohortSubType.Null) ? fallbackBalance.unitStats_Roman_Ranged_Type : remoteBalance.unitStats_Roman_Ranged_Type;
            remoteBalance.unitStats_Roman_Ranged_Hp_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Hp_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Ranged_Hp_Upgrade : remoteBalance.unitStats_Roman_Ranged_Hp_Upgrade, 1);
            remoteBalance.unitStats_Roman_Ranged_Attack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Attack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Ranged_Attack_Upgrade : remoteBalance.unitStats_Roman_Ranged_Attack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Ranged_RangedAttack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_RangedAttack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Ranged_RangedAttack_Upgrade : remoteBalance.unitStats_Roman_Ranged_RangedAttack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Ranged_Defence_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Defence_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Ranged_Defence_Upgrade : remoteBalance.unitStats_Roman_Ranged_Defence_Upgrade, 1);
            remoteBalance.unitStats_Roman_Ranged_Price_Base = (remoteBalance.unitStats_Roman_Ranged_Price_Base == null) ? fallbackBalance.unitStats_Roman_Ranged_Price_Base : remoteBalance.unitStats_Roman_Ranged_Price_Base;
            remoteBalance.unitStats_Roman_Ranged_Price_Multiplier = (remoteBalance.unitStats_Roman_Ranged_Price_Multiplier == null) ? fallbackBalance.unitStats_Roman_Ranged_Price_Multiplier : remoteBalance.unitStats_Roman_Ranged_Price_Multiplier;
            remoteBalance.unitStats_Roman_Ranged_Cost = Mathf.Max((remoteBalance.unitStats_Roman_Ranged_Cost == -1f) ? fallbackBalance.unitStats_Roman_Ranged_Cost : remoteBalance.unitStats_Roman_Ranged_Cost, 0f);

            // The mounted block uses the same floors as spear and ranged.
            remoteBalance.unitStats_Roman_Mounted_Hp = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Hp == -1) ? fallbackBalance.unitStats_Roman_Mounted_Hp : remoteBalance.unitStats_Roman_Mounted_Hp, 1);
            remoteBalance.unitStats_Roman_Mounted_Attack = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Attack == -1) ? fallbackBalance.unitStats_Roman_Mounted_Attack : remoteBalance.unitStats_Roman_Mounted_Attack, 0);
            remoteBalance.unitStats_Roman_Mounted_RangedAttack = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_RangedAttack == -1) ? fallbackBalance.unitStats_Roman_Mounted_RangedAttack : remoteBalance.unitStats_Roman_Mounted_RangedAttack, 0);
            remoteBalance.unitStats_Roman_Mounted_Defence = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Defence == -1) ? fallbackBalance.unitStats_Roman_Mounted_Defence : remoteBalance.unitStats_Roman_Mounted_Defence, 1);
            remoteBalance.unitStats_Roman_Mounted_Type = (remoteBalance.unitStats_Roman_Mounted_Type == CohortSubType.Null) ? fallbackBalance.unitStats_Roman_Mounted_Type : remoteBalance.unitStats_Roman_Mounted_Type;
            remoteBalance.unitStats_Roman_Mounted_Hp_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Hp_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Mounted_Hp_Upgrade : remoteBalance.unitStats_Roman_Mounted_Hp_Upgrade, 1);
            remoteBalance.unitStats_Roman_Mounted_Attack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Attack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Mounted_Attack_Upgrade : remoteBalance.unitStats_Roman_Mounted_Attack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Mounted_RangedAttack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_RangedAttack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Mounted_RangedAttack_Upgrade : remoteBalance.unitStats_Roman_Mounted_RangedAttack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Mounted_Defence_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Defence_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Mounted_Defence_Upgrade : remoteBalance.unitStats_Roman_Mounted_Defence_Upgrade, 1);
            remoteBalance.unitStats_Roman_Mounted_Price_Base = (remoteBalance.unitStats_Roman_Mounted_Price_Base == null) ? fallbackBalance.unitStats_Roman_Mounted_Price_Base : remoteBalance.unitStats_Roman_Mounted_Price_Base;
            remoteBalance.unitStats_Roman_Mounted_Price_Multiplier = (remoteBalance.unitStats_Roman_Mounted_Price_Multiplier == null) ? fallbackBalance.unitStats_Roman_Mounted_Price_Multiplier : remoteBalance.unitStats_Roman_Mounted_Price_Multiplier;
            remoteBalance.unitStats_Roman_Mounted_Cost = Mathf.Max((remoteBalance.unitStats_Roman_Mounted_Cost == -1f) ? fallbackBalance.unitStats_Roman_Mounted_Cost : remoteBalance.unitStats_Roman_Mounted_Cost, 0f);

            // The siege block uses the same floors and ends with the same null-only price arrays
            // and a 0f cost floor.
            remoteBalance.unitStats_Roman_Siege_Hp = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Hp == -1) ? fallbackBalance.unitStats_Roman_Siege_Hp : remoteBalance.unitStats_Roman_Siege_Hp, 1);
            remoteBalance.unitStats_Roman_Siege_Attack = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Attack == -1) ? fallbackBalance.unitStats_Roman_Siege_Attack : remoteBalance.unitStats_Roman_Siege_Attack, 0);
            remoteBalance.unitStats_Roman_Siege_RangedAttack = Mathf.Max((remoteBalance.unitStats_Roman_Siege_RangedAttack == -1) ? fallbackBalance.unitStats_Roman_Siege_RangedAttack : remoteBalance.unitStats_Roman_Siege_RangedAttack, 0);
            remoteBalance.unitStats_Roman_Siege_Defence = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Defence == -1) ? fallbackBalance.unitStats_Roman_Siege_Defence : remoteBalance.unitStats_Roman_Siege_Defence, 1);
            remoteBalance.unitStats_Roman_Siege_Type = (remoteBalance.unitStats_Roman_Siege_Type == CohortSubType.Null) ? fallbackBalance.unitStats_Roman_Siege_Type : remoteBalance.unitStats_Roman_Siege_Type;
            remoteBalance.unitStats_Roman_Siege_Hp_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Hp_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Siege_Hp_Upgrade : remoteBalance.unitStats_Roman_Siege_Hp_Upgrade, 1);
            remoteBalance.unitStats_Roman_Siege_Attack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Attack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Siege_Attack_Upgrade : remoteBalance.unitStats_Roman_Siege_Attack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Siege_RangedAttack_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Siege_RangedAttack_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Siege_RangedAttack_Upgrade : remoteBalance.unitStats_Roman_Siege_RangedAttack_Upgrade, 1);
            remoteBalance.unitStats_Roman_Siege_Defence_Upgrade = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Defence_Upgrade == -1) ? fallbackBalance.unitStats_Roman_Siege_Defence_Upgrade : remoteBalance.unitStats_Roman_Siege_Defence_Upgrade, 1);
            remoteBalance.unitStats_Roman_Siege_Price_Base = (remoteBalance.unitStats_Roman_Siege_Price_Base == null) ? fallbackBalance.unitStats_Roman_Siege_Price_Base : remoteBalance.unitStats_Roman_Siege_Price_Base;
            remoteBalance.unitStats_Roman_Siege_Price_Multiplier = (remoteBalance.unitStats_Roman_Siege_Price_Multiplier == null) ? fallbackBalance.unitStats_Roman_Siege_Price_Multiplier : remoteBalance.unitStats_Roman_Siege_Price_Multiplier;
            remoteBalance.unitStats_Roman_Siege_Cost = Mathf.Max((remoteBalance.unitStats_Roman_Siege_Cost == -1f) ? fallbackBalance.unitStats_Roman_Siege_Cost : remoteBalance.unitStats_Roman_Siege_Cost, 0f);


            // Other factions' unit costs are floored at 1f, not 0f like the Roman costs above, so
            // a remote 0 becomes 1.
            remoteBalance.unitStats_Italian_Melee_Cost = Mathf.Max((remoteBalance.unitStats_Italian_Melee_Cost == -1f) ? fallbackBalance.unitStats_Italian_Melee_Cost : remoteBalance.unitStats_Italian_Melee_Cost, 1f);
            remoteBalance.unitStats_Italian_Ranged_Cost = Mathf.Max((remoteBalance.unitStats_Italian_Ranged_Cost == -1f) ? fallbackBalance.unitStats_Italian_Ranged_Cost : remoteBalance.unitStats_Italian_Ranged_Cost, 1f);
            remoteBalance.unitStats_Italian_Mounted_Cost = Mathf.Max((remoteBalance.unitStats_Italian_Mounted_Cost == -1f) ? fallbackBalance.unitStats_Italian_Mounted_Cost : remoteBalance.unitStats_Italian_Mounted_Cost, 1f);
            remoteBalance.unitStats_Gaul_Melee_Cost = Mathf.Max((remoteBalance.unitStats_Gaul_Melee_Cost == -1f) ? fallbackBalance.unitStats_Gaul_Melee_Cost : remoteBalance.unitStats_Gaul_Melee_Cost, 1f);
            remoteBalance.unitStats_Gaul_Spear_Cost = Mathf.Max((remoteBalance.unitStats_Gaul_Spear_Cost == -1f) ? fallbackBalance.unitStats_Gaul_Spear_Cost : remoteBalance.unitStats_Gaul_Spear_Cost, 1f);
            remoteBalance.unitStats_Iberian_Ranged_Cost = Mathf.Max((remoteBalance.unitStats_Iberian_Ranged_Cost == -1f) ? fallbackBalance.unitStats_Iberian_Ranged_Cost : remoteBalance.unitStats_Iberian_Ranged_Cost, 1f);
            remoteBalance.unitStats_Iberian_Mounted_Cost = Mathf.Max((remoteBalance.unitStats_Iberian_Mounted_Cost == -1f) ? fallbackBalance.unitStats_Iberian_Mounted_Cost : remoteBalance.unitStats_Iberian_Mounted_Cost, 1f);
            remoteBalance.unitStats_Carthaginian_Melee_Cost = Mathf.Max((remoteBalance.unitStats_Carthaginian_Melee_Cost == -1f) ? fallbackBalance.unitStats_Carthaginian_Melee_Cost : remoteBalance.unitStats_Carthaginian_Melee_Cost, 1f);
            remoteBalance.unitStats_Carthaginian_Spear_Cost = Mathf.Max((remoteBalance.unitStats_Carthaginian_Spear_Cost == -1f) ? fallbackBalance.unitStats_Carthaginian_Spear_Cost : remoteBalance.unitStats_Carthaginian_Spear_Cost, 1f);

            // factionBalances must match the fallback length exactly, or the whole fallback array
            // is used.
            remoteBalance.factionBalances = ((remoteBalance.factionBalances == null) || (remoteBalance.factionBalances.Length != fallbackBalance.factionBalances.Length)) ? fallbackBalance.factionBalances : remoteBalance.factionBalances;

            // bossesBalances, upgradeDefinition, fineTunings and colony_cost fall back only when
            // null and are otherwise taken as sent.
            remoteBalance.bossesBalances = remoteBalance.bossesBalances == null ? fallbackBalance.bossesBalances : remoteBalance.bossesBalances;

            remoteBalance.upgradeDefinition = remoteBalance.upgradeDefinition == null ? fallbackBalance.upgradeDefinition : remoteBalance.upgradeDefinition;

            remoteBalance.fineTunings = remoteBalance.fineTunings == null ? fallbackBalance.fineTunings : remoteBalance.fineTunings;

            remoteBalance.colony_cost = remoteBalance.colony_cost == null ? fallbackBalance.colony_cost : remoteBalance.colony_cost;
            remoteBalance.give_money_user_after_tutorial = remoteBalance.give_money_user_after_tutorial;

            remoteBalance.pandemoniumMinWaves = remoteBalance.pandemoniumMinWaves;
            remoteBalance.pandemoniumWaves = remoteBalance.pandemoniumWaves;
            remoteBalance.pandemoniumChance = remoteBalance.pandemoniumChance;
            remoteBalance.pandemoniumDifficultyAmountBase = remoteBalance.pandemoniumDifficultyAmountBase;
            remoteBalance.pandemoniumDifficultyAmountIncrement = remoteBalance.pandemoniumDifficultyAmountIncrement;
            remoteBalance.pandemoniumDifficultyMaximum = remoteBalance.pandemoniumDifficultyMaximum;

            // The colony cost and income arrays fall back only when null; their lengths are not
            // compared.
            remoteBalance.upgradeBaseCostColony = remoteBalance.upgradeBaseCostColony == null ? fallbackBalance.upgradeBaseCostColony : remoteBalance.upgradeBaseCostColony;
            remoteBalance.upgradeMultiplierCostColony = remoteBalance.upgradeMultiplierCostColony == null ? fallbackBalance.upgradeMultiplierCostColony : remoteBalance.upgradeMultiplierCostColony;
            remoteBalance.incomePerMinuteBaseColony = remoteBalance.incomePerMinuteBaseColony == null ? fallbackBalance.incomePerMinuteBaseColony : remoteBalance.incomePerMinuteBaseColony;
            remoteBalance.incomePerMinuteMultiplierColony = remoteBalance.incomePerMinuteMultiplierColony == null ? fallbackBalance.incomePerMinuteMultiplierColony : remoteBalance.incomePerMinuteMultiplierColony;

            // The enemy gold base and increment fall back only when null.
            remoteBalance.waveUnitsEnemy_Gold_Base = remoteBalance.waveUnitsEnemy_Gold_Base == null ? fallbackBalance.waveUnitsEnemy_Gold_Base : remoteBalance.waveUnitsEnemy_Gold_Base;
            remoteBalance.waveUnitsEnemy_Gold_Increment = remoteBalance.waveUnitsEnemy_Gold_Increment == null ? fallbackBalance.waveUnitsEnemy_Gold_Increment : remoteBalance.waveUnitsEnemy_Gold_Increment;
        }


        // This runs on both branches, so the roulette statics are filled whether the merged remote
        // balance or the fallback balance was installed. On the fallback branch no bounds were
        // applied yet, so they are applied here. On the merge branch the values already meet them
        // and these Mathf calls change nothing. featureActive is true only for exactly 1.
        RouletteController.featureActive = ConfigPrefsController.gameBalance.rouletteEnabled == 1;
        RouletteController.videoRewardNeededCount = Mathf.Max(ConfigPrefsController.gameBalance.videoRewardNeededCount, 1);
        RouletteController.rouletteSpinCost = Mathf.Max(ConfigPrefsController.gameBalance.rouletteSpinCost, 1);
        RouletteController.enableTargetLevel = Mathf.Max(ConfigPrefsController.gameBalance.rouletteMinLevel, 0);
        RouletteController.enableTargetExperience = Mathf.Max(ConfigPrefsController.gameBalance.rouletteMinExperience, 0);
        // The price array is handed over as it stands. On the merge branch it is either the
        // fallback array or a remote array of equal length.
        RouletteController.SetRoulettePrices(ConfigPrefsController.gameBalance.roulettePrices);



        // Clamped to 0..1 for the same reason as the roulette values: a local startSpeedFast of 3
        // on the fallback branch still ends as 1.
        PlayerPrefsController.defaultFastFoward = Mathf.Clamp(ConfigPrefsController.gameBalance.startSpeedFast, 0, 1);
    }
    
    /// <summary>
    /// Completion handler for the fetch started in Initialize. Besides OnStatusChange on a timeout,
    /// it is the only caller of ConfigureGameBalance. It moves the component from INITIALIZING to
    /// INITIALIZED on success, or to ERROR on a cancelled or faulted fetch. Both outcomes install a
    /// balance; the error cases use the fallback because remoteBalance stays null.
    /// </summary>
    private void ContinueFirebaseRemote(Task fetchTask)
    {
        // it only makes sense to do that inside if the initialization status is on init. :-)
        if (this.status == StationEngine.ComponentStatus.INITIALIZING)
        {
            // Starts from the current status. A finished task is always in exactly one of the
            // three states tested below, so one branch always sets the new value.
            StationEngine.ComponentStatus newStatus = this.status;
            // IsCompletedSuccessfully is true only when the task ran to completion, not when it
            // faulted or was cancelled.
            if (fetchTask.IsCompletedSuccessfully)
            {
                if (debugEnabled) Debug.Log("Fetch completed successfully!");

                // activate the values in the in the configkvs
                FirebaseRemoteConfig.ActivateFetched();

                // read the requested experiment balance suffix
                ConfigValue experimentKeyVal = FirebaseRemoteConfig.GetValue(RemoteConfigConstants.KEY_BALANCE_SUFIX);

                // checks if we have the requested parameters
                bool successParsingBalance = false;
                // Lists every key that starts with the game balance prefix. Only these keys can
                // satisfy the check for the requested experiment.
                IEnumerable<string> keys = FirebaseRemoteConfig.GetKeysByPrefix(RemoteConfigConstants.GAME_BALANCE_PREFIX);

                // Look for the requested game balance key
                if (!forceLocalConfig)
                {
                    // The OR keeps the flag true once a key matches, so any one exact match of
                    // prefix plus suffix is enough. With a suffix value of X, the flag turns true
                    // only if a key equal to the prefix followed by X exists; a key with extra
                    // characters after X does not count. When forceLocalConfig is set the loop is
                    // skipped, the flag stays false and the local balance is chosen.
                    foreach (string item in keys)
                    {
                        successParsingBalance = successParsingBalance || (item == RemoteConfigConstants.GAME_BALANCE_PREFIX + experimentKeyVal.StringValue);
                    }
                }


                // If we are Default experiment or we could not find a proper/requested game balance switch to Default balance
                if (experimentKeyVal.StringValue == RemoteConfigConstants.DEFAULT_BALANCE_SUFIX || !successParsingBalance)
                {
                    // Assign the local config values
                    remoteBalance = localGameBalance;

                }
                else
                {
                    // Assign the remote config values based on the better way to mantain dev version using dynamic Default value
                    string jsonGameBalance = string.Empty;

                    // Developer mode reads the test balance key instead of the experiment key.
                    // This happens only after the checks above found the experiment key with a
                    // non-default suffix; otherwise the local balance is used even in developer
                    // mode.
                    if (settings.IsDeveloperMode)
                    {
                        // This log line is written regardless of debugEnabled, so it records which
                        // key the balance came from.
                        Debug.Log("[RemoteConfig] Getting config from " + RemoteConfigConstants.TEST_BALANCE);

                        var config = FirebaseRemoteConfig.GetValue(RemoteConfigConstants.TEST_BALANCE);
                        jsonGameBalance = config.StringValue;
                    }
                    else
                    {
                        Debug.Log("[RemoteConfig] Getting config from " + RemoteConfigConstants.GAME_BALANCE_PREFIX + experimentKeyVal.StringValue);

                        // The key read here is the same prefix plus suffix that the loop above
                        // confirmed exists.
                        var config = FirebaseRemoteConfig.GetValue(RemoteConfigConstants.GAME_BALANCE_PREFIX + experimentKeyVal.StringValue);
                        jsonGameBalance = config.StringValue;
                    }

                    // JsonUtility leaves any field that is absent from the JSON at the value
                    // GameBalance gives it on construction. A partial remote document therefore
                    // yields an object whose missing entries still hold their unset markers, and
                    // the merge in ConfigureGameBalance relies on that to tell a missing value from
                    // a set one.
                    remoteBalance = JsonUtility.FromJson<GameBalance>(jsonGameBalance);

                    // The full JSON is written to the log only in debug mode, after the parse.
                    if (debugEnabled)
                    {
                        Debug.Log(RemoteConfigConstants.GAME_BALANCE_PREFIX + experimentKeyVal.StringValue);
                        Debug.Log(jsonGameBalance);
                    }
                }


                
                // INITIALIZED is set for any successful fetch, including the cases where the local
                // balance was chosen over a remote one.
                newStatus = StationEngine.ComponentStatus.INITIALIZED;
            }
            else if (fetchTask.IsCanceled)
            {
                if (debugEnabled) Debug.Log("Fetch canceled.");

                // A cancelled fetch leaves remoteBalance untouched, so the ConfigureGameBalance
                // call below falls back to the local balance.
                newStatus = StationEngine.ComponentStatus.ERROR;
            }
            else if (fetchTask.IsFaulted)
            {
                if (debugEnabled) Debug.Log("Fetch encountered an error.");

                // A faulted fetch is handled like a cancelled one: the status becomes ERROR and
                // the fallback balance is installed.
                newStatus = StationEngine.ComponentStatus.ERROR;
            }

            
            // Called on every path through this branch, so a failed fetch still installs a balance
            // and fills the RouletteController and PlayerPrefsController values.
            ConfigureGameBalance();
            // Written last, after ConfigureGameBalance has set gameBalance.
            this.status = newStatus;
        }
    }
    #endregion
}
