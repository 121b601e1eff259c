/// <summary>
/// Where a banner ad is shown on the screen.
/// </summary>
public enum AdsBannerPosition
{
	Top,
	Bottom
}
