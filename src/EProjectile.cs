/// <summary>
/// Four tower projectiles numbered zero to three. Unknown comes last as four, so a default value is
/// GuardTowerArrow.
/// </summary>
public enum EProjectile{
	GuardTowerArrow,
	CannonTowerBall,
	ScoutTowerSpear,
	PoisonTowerDart,
	Unknown
}
