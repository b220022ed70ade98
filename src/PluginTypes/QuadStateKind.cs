/*
 * Four values, First to Fourth, numbered zero to three; First is the default.
 */
namespace PluginTypes
{
	public enum QuadStateKind
	{
		First,
		Second,
		Third,
		Fourth
	}
}
