// Stand-in for the Prime31 plugin's Utils: logObject prints an object, with the entries of
// dictionaries and lists, to the engine's log.
using System.Collections;
using System.Text;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			StringBuilder text = new StringBuilder();
			append(text, obj);
			UnityEngine.Debug.Log(text.ToString());
		}

		private static void append(StringBuilder text, object obj)
		{
			if (obj is IDictionary dictionary)
			{
				text.Append('{');
				foreach (DictionaryEntry entry in dictionary)
				{
					text.Append(' ').Append(entry.Key).Append(": ");
					append(text, entry.Value);
				}
				text.Append(" }");
			}
			else if (obj is IEnumerable list && !(obj is string))
			{
				text.Append('[');
				foreach (object item in list)
				{
					text.Append(' ');
					append(text, item);
				}
				text.Append(" ]");
			}
			else
			{
				text.Append(obj == null ? "null" : obj.ToString());
			}
		}
	}
}
