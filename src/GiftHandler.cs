/// <summary>
/// The goat menu takes taps only while this is true, that is while no gift popup holds its input.
/// </summary>
public static class GiftHandler
{
	public static bool SocialMediaEnable = true;
}
