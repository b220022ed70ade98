/// <summary>
/// What the AI opponent does; the tutorial switches it through its steps (normal play from Setup,
/// a welcome, a fake attack, defence and peace).
/// </summary>
public enum AIBehaviour
{
	Normal,
	Welcome,
	FakeAttack,
	Defence,
	Peace,
}
