using UnityEngine;

/// <summary>
/// The colour of the end-of-campaign titles for side A (Order) and side B (Chaos). Nothing in
/// the code gives their values, so they keep Color's default.
/// </summary>
public static class ThemeColors
{
	public static Color TitleA;
	public static Color TitleB;
}
