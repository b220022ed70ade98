/// <summary>
/// The battle GUI's state: DISABLED is numbered 0, TUTORIAL_BB 1.
/// </summary>
public enum EBattleGUIState
{
	DISABLED,
	TUTORIAL_BB
}
