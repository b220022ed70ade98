using UnityEngine;

/// <summary>
/// Colours of the end-of-campaign screen: the back colour of a highlighted line and the tint of
/// the done button. Nothing in the code gives their values, so they keep Color's default.
/// </summary>
public static class Palette
{
	public static Color Highlight;
	public static Color ButtonTint;
}
