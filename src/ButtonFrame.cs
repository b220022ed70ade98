/// <summary>
/// One of the nine parts of a StretchableButton's picture, with the anchors by which it is moved
/// out from the picture's edge when the button is stretched.
/// </summary>
public sealed class ButtonFrame
{
	public ButtonFrame(StretchableButton.FrameType type)
	{
		this.Type = type;
	}

	public StretchableButton.FrameType Type { get; private set; }

	public float XAnchor { get; set; }

	public float YAnchor { get; set; }
}
