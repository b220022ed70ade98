/*
 * Seven values numbered zero to six; the default value is First.
 */
namespace PluginTypes
{
	public enum SevenStateKind
	{
		First,
		Second,
		Third,
		Fourth,
		Fifth,
		Sixth,
		Seventh
	}
}
