using System;

/// <summary>
/// An item manager entry that cools down after use: when the cooldown started and how long it
/// lasts. Game counts, for the local notification, how long the longest running one has left.
/// </summary>
public abstract class SerialCooledDownItemManagerEntry : A.SerialItemManagerEntry
{
	protected SerialCooledDownItemManagerEntry(EMarketplaceItem item) : base(item)
	{
	}

	public DateTime CDStart;

	public int CDDurationInSec;
}
