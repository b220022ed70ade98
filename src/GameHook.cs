/// <summary>
/// The stage context under the name EndCampaignScreen gives it: A.AC derives from it, so
/// Stage.A and Stage.C pass their AC on to Initialize and UpdateFrame.
/// </summary>
public class GameHook
{
	/// <summary>
	/// The context itself, as the renderer that EndCampaignScreen starts its blit objects with.
	/// </summary>
	public GameHook ActiveRenderer
	{
		get { return this; }
	}

	/// <summary>
	/// A new blit object; a screen sprite is bound to this context, as the pools bind theirs.
	/// </summary>
	public T StartBlit<T>() where T : new()
	{
		T item = new T();
		A.K sprite = item as A.K;
		if (sprite != null)
		{
			sprite.B = this as A.AC;
		}
		return item;
	}
}
