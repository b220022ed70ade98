/// <summary>
/// Four times of day numbered one to four. Unknown is zero and so the default, which makes MAX
/// five.
/// </summary>
public enum EDayTime {
	Unknown,
	Morning,
	Noon,
	Evening,
	Night,
	MAX
}
