namespace A
{
	/// <summary>
	/// Panel base of the dialogs.
	/// </summary>
	public class AF : Panel
	{
		public AF(Stage stage, FastTexture backgroundTexture, float width, float height, FastTexture titleBarTexture, FV titleFont, FastTexture titleFontTexture, string title, FastTexture cornerButtonTexture, int layer)
			: base(stage, backgroundTexture, width, height, titleBarTexture, titleFont, titleFontTexture, title, cornerButtonTexture, layer)
		{
		}
	}
}
