/*
 * Three states numbered zero to two, with First as the default.
 */
namespace PluginTypes
{
	public enum TriStateKind
	{
		First,
		Second,
		Third
	}
}
