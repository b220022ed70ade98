/// <summary>
/// Four battle resources numbered zero to three; MAX is four, their count, and Unknown is -1.
/// </summary>
public enum EBattleResource {
	Unknown = -1,
	ChaosFood,
	Rage,
	OrderFood,
	Faith,
	MAX
}
