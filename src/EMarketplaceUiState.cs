/// <summary>
/// State of the battle's marketplace strip (MarketplaceBase.State). The intro and the tutorial
/// wait, pointing at an item, until the strip reports kk, the state numbered 0; B is the strip on
/// its way to the item Select picked.
/// </summary>
public enum EMarketplaceUiState
{
	kk,
	B,
}
