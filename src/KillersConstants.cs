/// <summary>
/// Separator between the fields of a serialized MarketItem. Nothing in the code gives its value,
/// so it is null, and MarketItem.Deserialize throws on it until one is set.
/// </summary>
public static class KillersConstants
{
	public static string DELIMITER;
}
