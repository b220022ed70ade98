// Stand-in for the Flurry analytics plugin (FlurryPluginWrapper). Only the member the game
// names is here.

public static class FlurryPluginWrapper
{
	/// <summary>The tag of the tutorial's events. Nothing in the game shows its text, so it is
	/// left unset.</summary>
	public static readonly string TutorialTag = null;
}
