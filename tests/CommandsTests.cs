/*
 * Runs the debug command holders through Program.Commands, whose words are "commands", a holder
 * name, then command names each followed by its arguments. The tests check what the commands log,
 * what they save to PlayerPrefs for a later run, and how the map commands treat city 0 and the end
 * of the city range.
 */
using UnityEngine;
using Xunit;

public class CommandsTests : SceneTest
{
    [Theory]
    [InlineData("DebugLogTextCommand CMD_Add100Gems CMD_Add100Gems CMD_DebugLog", "200")]
    [InlineData("DebugAnaliticsCommand CMD_ResetAnaliticPlayerPrefs", "> CMD_ResetAnaliticPlayerPrefs ")]
    [InlineData("DebugMapCommand CMD_ConquerCitiesTo 5 CMD_ReleaseCity 3 CMD_ShowCityIndexes", "Map labels: 1, 2, City2, 4, 5, City5")]
    [InlineData("DebugAdsCommand CMD_CheckAdsEnabled CMD_CheckInterestial CMD_ShowBannerTop", "Interestial check: False")]
    [InlineData("DebugNotificationsCommand CMD_TestNotificationXSecond 30 CMD_CheckNotificationStatus", "Notification Status: 1 pending")]
    public void EachHolder_RunsItsCommandsInTheCommandsScene(string commands, string logged)
    {
        // A nonzero click count gives the analytics reset something to clear.
        PlayerPrefsController.promoAdClickCount = 4;

        // Splitting on spaces makes a command's argument, such as the 5 after CMD_ConquerCitiesTo,
        // its own word.
        Program.Commands(("commands " + commands).Split(' '));

        Assert.Contains(logged, Log);
    }

    [Fact]
    public void Commands_SaveWhatTheyChangeForTheNextRun()
    {
        PlayerPrefsController.promoAdClickCount = 4;
        PlayerPrefsController.iapBuyedSended = true;
        Program.Commands(new[] { "commands", "DebugAnaliticsCommand", "CMD_ResetAnaliticPlayerPrefs" });
        Program.Commands(new[] { "commands", "DebugMapCommand", "CMD_ConquerCitiesTo", "5", "CMD_ReleaseCity", "3" });

        // Drops the cached cities so the next read comes from PlayerPrefs, showing what the two
        // runs saved.
        ForgetLoadedCities();

        // Conquering up to 5 marks cities 1 to 5, and releasing 3 clears that one again; city 0
        // stays false.
        Assert.Equal(new[] { false, true, true, false, true, false }, PlayerPrefsController.CitiesConquered[0..6]);
        Assert.Equal(0, PlayerPrefs.GetInt("promoAdClickCount"));
        Assert.False(PlayerPrefsController.iapBuyedSended);
    }

    [Fact]
    public void MapRanges_LeaveCityZeroAndClampTheirEnd()
    {
        DebugMapCommand map = ScriptableObject.CreateInstance<DebugMapCommand>();
        int last = PlayerPrefsController.CitiesConquered.Length - 1;

        // Ranges start at city 1, so conquering up to 0 marks nothing, and 100 is clamped to the
        // last city.
        map.CMD_ConquerCitiesTo(0);
        Assert.DoesNotContain(true, PlayerPrefsController.CitiesConquered);

        map.CMD_ConquerCitiesTo(100);
        Assert.False(PlayerPrefsController.CitiesConquered[0]);
        Assert.True(PlayerPrefsController.CitiesConquered[last]);

        // City 0 can still be set on its own. Releasing up to 3 clears cities 1 to 3, and
        // release-all is also expected to leave city 0 set.
        map.CMD_ConquerCity(0);
        map.CMD_ReleaseCitiesTo(3);
        Assert.Equal(new[] { true, false, false, true }, PlayerPrefsController.CitiesConquered[0..4]);

        map.CMD_ReleaseAllCities();
        Assert.Equal(new[] { true, false }, PlayerPrefsController.CitiesConquered[0..2]);
        Assert.False(PlayerPrefsController.CitiesConquered[last]);
    }
}
