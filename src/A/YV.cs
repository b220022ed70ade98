namespace A
{
	/// <summary>
	/// Handler of DayCycle.DayTimeChanged: gets the new day time.
	/// </summary>
	public delegate void YV(EDayTime dayTime);
}
