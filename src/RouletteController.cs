/// <summary>
/// The roulette's settings, given by StationEngineRemoteConfigRetriever from the game balance.
/// </summary>
public class RouletteController
{
    public static bool featureActive = false;
    public static int videoRewardNeededCount = 1;
    public static int rouletteSpinCost = 1;
    public static int enableTargetLevel = 0;
    public static int enableTargetExperience = 0;

    public static RoulettePrizeData[] roulettePrizes;

    public static void SetRoulettePrices(RoulettePrizeData[] prizes)
    {
        roulettePrizes = prizes;
    }
}
