namespace A
{
	/// <summary>
	/// Narrator of a story message. NarratorMessage indexes TutorialElements.m_texNarrators with it
	/// and picks the narrator's place and text box width by it. The tutorial calls the same values
	/// MascotMood and the intro EPortrait; the names after G are the tutorial's, numbered after.
	/// </summary>
	public enum TU
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		W,
		vk,
		Wh,
		S,
		gl,
		pi,
		M,
	}
}
