/// <summary>
/// Counts down by the deltas it is given; HasElapsed is true once the time is used up, and the
/// count then starts again.
/// </summary>
public sealed class CountdownTimer
{
	protected float duration;

	protected float remaining;

	public bool HasElapsed(float delta)
	{
		this.remaining -= delta;
		if (this.remaining > 0f)
		{
			return false;
		}
		this.remaining = this.duration;
		return true;
	}
}
