/*
 * Nine values numbered zero to eight; First, as zero, is the default.
 */
namespace PluginTypes
{
	public enum NineStateKind
	{
		First,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth,
		Seventh,
		Eighth,
		Ninth
	}
}
