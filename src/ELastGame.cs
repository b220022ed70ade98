/// <summary>
/// Outcome of the last game. Unknown is zero and so the default, and Multiplayer's explicit 3
/// follows Victory's 2.
/// </summary>
public enum ELastGame {
	Unknown,
	Defeat,
	Victory,
	Multiplayer = 3
}
