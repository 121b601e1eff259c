/// <summary>
/// Holds string keys, defaults and name parts for remote-config game balance, such as the balance
/// suffix key and its local default.
/// </summary>
public class RemoteConfigConstants
{
    public static string KEY_BALANCE_SUFIX = "balance_v2_sufix";
    public static string DEFAULT_BALANCE_SUFIX = "local";
    public static string TEST_BALANCE = "game_balance_test";
    public static string LOCAL_GAME_BALANCE = "game_balance_";
    public static string GAME_BALANCE_PREFIX = "balance_v2_";
    public static string LOCAL_JSON_FILENAME = "localGameBalance";

    public RemoteConfigConstants()
    {

    }
}
