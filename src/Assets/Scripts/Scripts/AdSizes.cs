/// <summary>
/// The two ad sizes that ShowCrosspromotionAd accepts.
/// </summary>
public enum AdSizes
{
	SMALL,
	LARGE
}
