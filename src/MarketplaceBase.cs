using UnityEngine;

/// <summary>
/// The battle's marketplace strip as the intro and the tutorial drive it (Marketplace derives from
/// it). Select picks an item and sets the strip moving to it; PointAt keeps it on the way until it
/// reports kk, then the scripts place it at Position. Transition is the strip's opening, which the
/// player's drags run; Enabled and Paused switch the strip and hold the scripts.
/// </summary>
public class MarketplaceBase
{
	protected EMarketplaceUiState state;
	protected EMarketplaceItem selected = EMarketplaceItem.Unknown;
	protected Vector2 position;
	protected A.US transition = new A.US(0f);
	protected bool enabled = true;
	protected bool paused;

	public EMarketplaceUiState State
	{
		get { return this.state; }
	}

	public Vector2 Position
	{
		get { return this.position; }
		set { this.position = value; }
	}

	public A.US Transition
	{
		get { return this.transition; }
	}

	public bool Enabled
	{
		get { return this.enabled; }
		set { this.enabled = value; }
	}

	public bool Paused
	{
		get { return this.paused; }
		set { this.paused = value; }
	}

	public void Select(EMarketplaceItem a)
	{
		this.selected = a;
		this.state = EMarketplaceUiState.B;
	}

	/// <summary>
	/// Nothing in the code gives the strip a speed, so it reaches the item on the first call.
	/// </summary>
	public void PointAt(float a, EMarketplaceItem b)
	{
		this.selected = b;
		this.state = EMarketplaceUiState.kk;
	}
}
