using UnityEngine;

/// <summary>
/// In-app purchases of the goat menu, through the app store.
/// </summary>
public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	void Awake ()
	{
		Instance = this;
	}

	// The index is the position in AdsManager's productIds; only a paid purchase is rewarded.
	public void BuyProductID (int index)
	{
		string id = AdsManager.Instance.productIds [index].id;
		if (AppStore.Buy (id)) {
			AdsManager.Instance.PurchaseSuccess (id);
		}
	}
}
