/*
 * Two values: First is zero and Second is one, so First is the default.
 */
namespace PluginTypes
{
	public enum TwoWayKind
	{
		First,
		Second
	}
}
