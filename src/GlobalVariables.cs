/// <summary>
/// State shared across scenes, and the PlayerPrefs keys of the goat game.
/// </summary>
public static class GlobalVariables
{
	public static bool g_bIsAnimationAvaliable;
	public static bool g_bIsMoveBack;
	public static eGAMEPLAY_MODE mGamePlayMode;
	public static eGAME_THEME mGameTheme;
	public static int g_iCurrentGoatSelected = 1;
	public static int g_iTotalGoatCharacters = 5;
	public static int g_iTotalThemes = 3;
	public static string g_sSceneToBeLoaded = "GoatSelectionScene";

	// PlayerPrefs keys; the achievement keys get the achievement number appended.
	public static string g_sTotalPointsScored = "TotalPointsScored";
	public static string g_sEnabledGoat = "EnabledGoat";
	public static string g_sEnabledTheme = "EnabledTheme";
	public static string g_sCurrentScore = "CurrentScore";
	public static string g_sAchievementBool = "AchievementBool";
	public static string g_sAchievementCurVal = "AchievementCurVal";
	public static string g_sAchievementTarget = "AchievementTarget";
}
