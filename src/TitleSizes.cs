/// <summary>
/// The line height of the end-of-campaign titles for side A (Order) and side B (Chaos), before
/// Stage.FixY. Nothing in the code gives their values, so they keep float's default.
/// </summary>
public static class TitleSizes
{
	public static float SideA;
	public static float SideB;
}
