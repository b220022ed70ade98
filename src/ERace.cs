/// <summary>
/// Race of a map object: None for objects of neither side. Targeting skips objects of race None,
/// and in orcs-only mode accepts only Orc buildings.
/// </summary>
public enum ERace
{
	None,
	Orc,
	Human,
}
