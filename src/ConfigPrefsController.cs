/// <summary>
/// The game balance in use, set by StationEngineRemoteConfigRetriever, and the pandemonium state.
/// </summary>
public class ConfigPrefsController
{
    public static GameBalance gameBalance;

    public static bool pandemoniumActivated = false;

    /// <summary>
    /// PlayerPrefs key of how many times pandemonium has been repeated.
    /// </summary>
    public static string pandemoniumRepeatedKey = "pandemoniumRepeated";
}
