using UnityEngine;

/// <summary>
/// The more-games button: a tap opens the store page of the game on offer, and AdsManager checks
/// the install when the game resumes.
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour
{
	public static MoreGamesPopupHandler Instance;

	public static bool isInstallingMoreGames;

	public GameObject MoreGameButton;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// Nothing to offer once every more-game is installed.
		if (string.IsNullOrEmpty (AdsManager.Instance.currentPackageMoreGame))
			MoreGameButton.SetActive (false);
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && MoreGameButton.activeInHierarchy
			&& MoreGameButton.GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition)) {
			isInstallingMoreGames = true;
			Application.OpenURL ("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
		}
	}
}
