namespace GameWorld
{
	/// <summary>
	/// The world's effects, held by World.Effects; Effects.instBubbles creates it. No file calls a member of it.
	/// </summary>
	public sealed class EffectSystem
	{
	}
}
