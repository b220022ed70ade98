/// <summary>
/// Widgets kept at their offset from an anchor (the links of A.JH). A value type, so a field of it
/// needs no construction; the links are made on the first Attach.
/// </summary>
public struct AnchorSet
{
	private A.JH links;

	public void Attach(A.L widget, A.L anchor)
	{
		if (this.links == null)
		{
			this.links = new A.JH();
		}
		this.links.A(widget, anchor);
	}

	/// <summary>
	/// Moves every attached widget after its anchor.
	/// </summary>
	public void Update()
	{
		if (this.links != null)
		{
			this.links.B();
		}
	}
}
