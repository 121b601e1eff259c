/*
 * Gender values, with Undefined first and so the zero default.
 */
namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        Undefined,
        male,
        female
    }
}
