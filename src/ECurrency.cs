/// <summary>
/// Two currencies: Gold is zero and so the default value, and Diamonds is one.
/// </summary>
public enum ECurrency {
	Gold,
	Diamonds,
}
