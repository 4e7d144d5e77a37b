/// <summary>
/// PlayerPrefs keys of the endless run.
/// </summary>
public static class GameEnums
{
	public static string IsAppStart = "IsAppStart";
	public static string keysNumber = "KeysNumber";
	public static string bestDistanceNSR = "BestDistanceNSR";
	public static string totalCoinsNSR = "TotalCoinsNSR";
	public static string Keys = "Keys";
	public static string Distance = "Distance";
}
