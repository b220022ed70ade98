using UnityEngine;

/// <summary>
/// Tuning values of the battle intro, under the names BattleIntro reads. Nothing in the code gives
/// their values, so each starts at its type's default.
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
				public static int Count;
				public static float PulseDuration;
				public static float Spread;
				public static float Amplitude;
			}

			/// <summary>
			/// Arrow scale while blinking: a lerp from MinScale to MaxScale plus a wobble.
			/// </summary>
			public static class Blink
			{
				public static float MinScale;
				public static float MaxScale;
				public static float Wobble;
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
				public static float PressDuration;
				public static float ReleaseDuration;
				public static float MoveDuration;
			}
		}
	}
}
