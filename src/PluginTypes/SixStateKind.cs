/*
 * Six values, First to Sixth, numbered zero to five; First is the default.
 */
namespace PluginTypes
{
	public enum SixStateKind
	{
		First,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth
	}
}
