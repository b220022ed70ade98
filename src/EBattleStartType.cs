/// <summary>
/// Three battle start grades numbered zero to two, with Unknown at -1 below them.
/// </summary>
public enum EBattleStartType {
	Unknown = -1,
	Normal,
	Better,
	Best,
}
