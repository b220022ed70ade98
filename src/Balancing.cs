using UnityEngine;

/// <summary>
/// Tuning values of the battle intro, under the names BattleIntro reads. The arrow count is the
/// pool's, as SetupMarketplace makes the arrows; nothing in the code gives the others, so the
/// durations the tweens divide by and the factors the arrows are scaled and moved by are 1, and the
/// rest start at their type's default.
/// </summary>
public static class Balancing
{
	public static class Settings
	{
		public static class Intro
		{
			/// <summary>
			/// Height of the marketplace while the intro points at it, scaled by Stage.FixY.
			/// </summary>
			public static float MarketplaceY;

			/// <summary>
			/// The price arrows: how many, how long one pulse loop takes, and how far they spread
			/// and bob along their rotation.
			/// </summary>
			public static class Arrows
			{
				public static int Count { get { return Constants.Int(18801); } }
				public static float PulseDuration = 1f;
				public static float Spread = 1f;
				public static float Amplitude = 1f;
			}

			/// <summary>
			/// Arrow scale while blinking: a lerp from MinScale to MaxScale plus a wobble.
			/// </summary>
			public static class Blink
			{
				public static float MinScale = 1f;
				public static float MaxScale = 1f;
				public static float Wobble = 1f;
			}

			/// <summary>
			/// Where the story manager shows the intro's dialogue.
			/// </summary>
			public static class Dialogue
			{
				public static Vector2 Placement;
			}

			/// <summary>
			/// Durations of the hand's press, move to the marketplace and release.
			/// </summary>
			public static class Hand
			{
				public static float PressDuration = 1f;
				public static float ReleaseDuration = 1f;
				public static float MoveDuration = 1f;
			}
		}
	}
}
