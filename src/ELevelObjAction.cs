/// <summary>
/// What a level object's controller does; Seek makes a projectile go for a target.
/// </summary>
public enum ELevelObjAction {
	Seek
}
