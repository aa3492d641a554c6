/*
 * Builds a numbered variant of a name for uniqueness and adds the server name when one is set. A
 * null, empty or whitespace server name selects the format without it.
 */
using Garvanex.Infrastructure.Utililities.CollectionHelpers;
using Garvanex.Migration.Properties;

namespace Garvanex.Migration
{
	public class ResourceNamingStrategy : IUniquenessStrategy<string>
	{
		public string ServerName { get; set; }

		public string GetNextItem(string name, int index)
		{
			if (!string.IsNullOrWhiteSpace(ServerName))
				return string.Format(Resources.ResourceNamingStrategy_GetNextItem, name, index, ServerName);
			return string.Format(Resources.ResourceNamingStrategy_GetNextItemName_NoServer, name, index);
		}
	}
}
