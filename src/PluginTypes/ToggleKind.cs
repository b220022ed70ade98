/*
 * Two values: First is zero and so the default, and Second is one.
 */
namespace PluginTypes
{
	public enum ToggleKind
	{
		First,
		Second
	}
}
