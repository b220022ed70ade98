/// <summary>
/// Small int constants under readable names; each holds the value its name states.
/// </summary>
public static class Global
{
	public const int INT_0 = 0;
	public const int INT_1 = 1;
	public const int INT_2 = 2;
	public const int INT_3 = 3;
	public const int INT_4 = 4;
}
