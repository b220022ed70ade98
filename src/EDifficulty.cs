/// <summary>
/// Four difficulty levels numbered zero to three; MAX is four, their count.
/// </summary>
public enum EDifficulty {
	Easy,
	Hard,
	Unfair,
	Impossible,
	MAX
}
