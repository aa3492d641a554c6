/*
 * Converts flag text to a bool: "true" or "false" in any case, or an integer where nonzero means
 * true.
 */
namespace Garvanex.Migration.SourceDataProviders.Xml
{
	public static class XmlHelper
	{
		public static bool ParseBool(string text)
		{
			if (!string.IsNullOrWhiteSpace(text))
			{
				if (bool.TryParse(text, out bool boolean))
					return boolean;
				if (int.TryParse(text, out int integer))
					return integer != 0;
			}
			// Null, blank or unparseable text such as "yes" reads as false.
			return false;
		}
	}
}
