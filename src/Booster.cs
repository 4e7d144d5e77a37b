/// <summary>
/// Set by the endless run each time it places a magnet or key pickup on the track.
/// </summary>
public static class Booster
{
	public static bool checkRayCast;
}
