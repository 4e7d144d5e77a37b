/// <summary>
/// The game's enums. ReachedPage values are the ad placement numbers of the ads settings.
/// </summary>
public enum eOBJECT_TYPE
{
	/// <summary>
	/// Numbered by declaration order from NONE at 0 to JUNGLE_ZEBRA at 61, so a new member belongs
	/// at the end; inserting one shifts every later value.
	/// </summary>
	NONE,
	WOODENBOX,
	APPLE_FRUIT_BOX,
	MANGO_BOX,
	WATERMELON_BOX,
	CART,
	CART_WHEEL,
	BANANA_TREE,
	FENCE,
	REDFLOWER,
	SUNFLOWER,
	WOOD,
	GRAPES,
	PUMPKIN,
	CABBAGE,
	BARREL,
	POT,
	WOODEN_BUCKET,
	WOODEN_BOX_1,
	WOODEN_BOX_2,
	WOODEN_BOX_3,
	FRUIT_SHOP,
	CITY_BARRICADE,
	CITY_BICYCLE,
	CITY_DUSTBIN,
	CITY_FIREHYDRANT,
	CITY_GARBBAGEBAG,
	CITY_GARBBAGECOLLECTOR,
	CITY_MAILBOX,
	CITY_PAPERBOX,
	CITY_PATHBLOCKER,
	CITY_STREETLAMP,
	CITY_STREETSIGN_1,
	CITY_STREETSIGN_2,
	CITY_STREETSIGN_3,
	CITY_STREETSIGN_4,
	CITY_STREETSIGN_5,
	CITY_STREETSIGN_6,
	CITY_STREETSIGN_7,
	CITY_STREETSIGN_8,
	CITY_STREETSIGN_9,
	CITY_STREETSIGN_10,
	CITY_STREETSIGN_11,
	CITY_STREETSIGN_12,
	CITY_STREETSIGN_13,
	CITY_STREETSIGN_14,
	CITY_WOODENCARTE,
	CITY_Humans,
	JUNGLE_SMALLPLANT,
	JUNGLE_GREENPLANT,
	JUNGLE_REDFLOWER,
	JUNGLE_BANANA_TREE,
	JUNGLE_SUNFLOWER,
	JUNGLE_ELEPHANT,
	JUNGLE_HIPPO,
	JUNGLE_BEAR,
	JUNGLE_COW,
	JUNGLE_DEER,
	JUNGLE_LION,
	JUNGLE_SHEEP,
	JUNGLE_RHINO,
	JUNGLE_ZEBRA
}

public enum eCURRENTPAGE
{
	Menu,
	GoatSelection,
	Theme,
	Gift,
	Settings,
	Store
}

public enum eGAME_STATE
{
	PlayState,
	PauseState,
	GameOverState,
	GameWinState,
	CameraChangeState,
	TaskState,
	ShowAchievement
}

// FREE_ROAM must stay 0: GoatMenuHandler.ChangeScene tests (int)mode == 0. FREEMODE is the same mode.
public enum eGAMEPLAY_MODE
{
	FREE_ROAM = 0,
	TIMETRAIL,
	/// <summary>
	/// An alias of 0: Enum.Parse of either name gives FREE_ROAM's value, and TIMETRAIL keeps 1.
	/// </summary>
	FREEMODE = FREE_ROAM
}

public enum eGAME_CONTROLLER
{
	/// <summary>
	/// CarUserControl.Instance picks the bike only for Bike; every other controller, Goat included,
	/// resolves to the car.
	/// </summary>
	Goat,
	Man,
	Humanoid,
	Car,
	Bike,
	Arrow_Buttons
}

public enum eGAME_THEME
{
	/// <summary>
	/// NONE, being 0, is what GlobalVariables.mGameTheme holds until something sets it, as Program
	/// does for a theme scene.
	/// </summary>
	NONE,
	VILLAGE,
	CITY,
	JUNGLE
}

public enum ReachedPage
{
	/// <summary>
	/// The numbers run from None at 0 to LevelFail at 4, so reordering changes which ad placement
	/// each page asks for.
	/// </summary>
	None,
	Menu,
	InGame,
	LevelComplete,
	LevelFail
}

public enum RewardType
{
	None,
	Coins,
	Unlock,
	WatchToResume
}

public enum AlertType
{
	None,
	Quit,
	Rate,
	Share
}

public enum SignInEvent
{
	None
}
