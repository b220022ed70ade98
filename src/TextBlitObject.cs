using UnityEngine;

/// <summary>
/// A congratulation line of the end-of-campaign screen: an A.TypewriterText that types the text
/// centred on a point, with the back colour the screen gives each line.
/// </summary>
public sealed class TextBlitObject
{
	private A.TypewriterText text;

	public TextBlitObject(A.AC world, A.FastFont font, FastTexture fontTexture, float lineHeight, Color color, float scale, float layer)
	{
		this.text = new A.TypewriterText(world, font, fontTexture, lineHeight, color, scale, (int)layer);
	}

	public Color BackColor { get; set; }

	public bool IsAnimating()
	{
		return this.text.IsTyping();
	}

	public void Load(string text, Vector2 center)
	{
		this.text.ShowCentered(text, center);
	}

	public void OnUpdate(float deltaTime)
	{
		this.text.Tick(deltaTime);
	}
}
