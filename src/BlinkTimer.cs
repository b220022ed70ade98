/// <summary>
/// A repeating timer (the tween A.US runs as a loop). A value type, so a field of it needs no
/// construction; the tween is made on the first Tick.
/// </summary>
public struct BlinkTimer
{
	private A.US tween;

	/// <summary>
	/// Advances by dt over a period, wrapping at its end.
	/// </summary>
	public void Tick(float dt, float period)
	{
		if (this.tween == null)
		{
			this.tween = new A.US();
		}
		this.tween.Update(dt, period);
	}

	/// <summary>
	/// How far through the period it is, from 0 to 1.
	/// </summary>
	public float Progress
	{
		get { return this.tween == null ? 0f : this.tween.Value; }
	}
}
