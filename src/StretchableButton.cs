using System;
using UnityEngine;

/// <summary>
/// A button over a sprite whose picture stretches: its nine frames keep their anchors, and
/// Refresh widens (or heightens) the sprite by the anchors of the side frames in the direction
/// the button stretches. Slicer holds the stretched geometry; Button is what the screen's button
/// group takes.
/// </summary>
public sealed class StretchableButton
{
	public enum FrameType
	{
		LeftTop,
		Top,
		RightTop,
		Left,
		Center,
		Right,
		LeftBottom,
		Bottom,
		RightBottom
	}

	public enum StretchMode
	{
		None,
		Horizontal,
		Vertical,
		Both
	}

	/// <summary>
	/// Where the stretched picture lies and how wide it is; Scale is the share of the picture
	/// kept unstretched at each edge.
	/// </summary>
	public sealed class SlicerState
	{
		public float Scale { get; set; }

		public Vector2 Position { get; set; }

		public float Width { get; set; }

		public float Height { get; set; }
	}

	private A.TB sprite;
	private A.WD button;
	private ButtonFrame[] frames;
	private SlicerState slicer = new SlicerState();
	private float baseWidth;
	private float baseHeight;
	private EventHandler click;

	private StretchableButton(A.TB sprite)
	{
		this.sprite = sprite;
		this.baseWidth = sprite.Width;
		this.baseHeight = sprite.Height;
		this.Color = sprite.Color;
		this.frames = new ButtonFrame[Enum.GetValues(typeof(FrameType)).Length];
		for (int i = 0; i < this.frames.Length; i++)
		{
			this.frames[i] = new ButtonFrame((FrameType)i);
		}
		this.button = A.XD.A(sprite);
		this.button.add_A(this.OnButtonClick);
		this.Refresh();
	}

	/// <summary>
	/// The sprite must have its texture, size and position set.
	/// </summary>
	public static StretchableButton MakeStretchable(A.TB sprite)
	{
		return new StretchableButton(sprite);
	}

	public event EventHandler Click
	{
		add { this.click += value; }
		remove { this.click -= value; }
	}

	public A.WD Button
	{
		get { return this.button; }
	}

	public SlicerState Slicer
	{
		get { return this.slicer; }
	}

	public StretchMode Type { get; set; }

	public Color Color { get; set; }

	public ButtonFrame GetFrameByType(FrameType type)
	{
		return this.frames[(int)type];
	}

	/// <summary>
	/// Applies the colour, then stretches the sprite by the side frames' anchors.
	/// </summary>
	public void Refresh()
	{
		float width = this.baseWidth;
		float height = this.baseHeight;
		if (this.Type == StretchMode.Horizontal || this.Type == StretchMode.Both)
		{
			width += this.GetFrameByType(FrameType.Left).XAnchor + this.GetFrameByType(FrameType.Right).XAnchor;
		}
		if (this.Type == StretchMode.Vertical || this.Type == StretchMode.Both)
		{
			height += this.GetFrameByType(FrameType.Top).YAnchor + this.GetFrameByType(FrameType.Bottom).YAnchor;
		}
		this.sprite.Color = this.Color;
		this.sprite.Width = width;
		this.sprite.Height = height;
		this.slicer.Position = this.sprite.Position;
		this.slicer.Width = width;
		this.slicer.Height = height;
	}

	private void OnButtonClick(object sender, EventArgs e)
	{
		if (this.click != null)
		{
			this.click(this, e);
		}
	}
}
