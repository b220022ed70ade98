/// <summary>
/// Battle sides: Unknown is zero and so the default, then Neutral, Order and Chaos are one to
/// three.
/// </summary>
public enum ESide {
	Unknown,
	Neutral,
	Order,
	Chaos
}
