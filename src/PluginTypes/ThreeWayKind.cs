/*
 * Three values numbered zero to two; a default instance holds First.
 */
namespace PluginTypes
{
	public enum ThreeWayKind
	{
		First,
		Second,
		Third
	}
}
