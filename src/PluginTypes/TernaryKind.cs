/*
 * Three values, First to Third, numbered zero to two; First is the default.
 */
namespace PluginTypes
{
	public enum TernaryKind
	{
		First,
		Second,
		Third
	}
}
