/// <summary>
/// Firebase analytics of the station engine; the ads report the screen they are shown on.
/// </summary>
public class StationEngineFirebase
{
    public enum AnalyticsAdsPosition
    {
        Select_Character
    }
}
