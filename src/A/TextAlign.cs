namespace A
{
	/// <summary>
	/// Where a label's text sits against its position, as PurchasePanel sets it on its labels.
	/// </summary>
	public enum TextAlign
	{
		Left,
		Right,
		Center,
		TopLeft,
		TopRight
	}
}
