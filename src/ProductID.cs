/// <summary>
/// Serializable product record: an id string and a consumable flag.
/// </summary>
[System.Serializable]
public class ProductID
{
	public string id;
	public bool isConsumable;
}
