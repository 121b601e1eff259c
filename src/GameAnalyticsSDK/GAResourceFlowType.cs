/*
 * Resource flow directions: Undefined is the zero default, then Source and Sink.
 */
namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
    }
}
