/// <summary>
/// The weapon of a projectile level object.
/// </summary>
public enum EWeapon {
	Melee
}
