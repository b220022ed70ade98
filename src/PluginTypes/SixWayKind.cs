/*
 * Six values numbered zero through five, with First as the zero default.
 */
namespace PluginTypes
{
	public enum SixWayKind
	{
		First,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth
	}
}
