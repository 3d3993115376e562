/// <summary>
/// Names three ad positions: a bottom or top banner, or full screen.
/// </summary>
public enum FlurryAdPlacement
{
	BannerBottom,
	BannerTop,
	FullScreen
}
