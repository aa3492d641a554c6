/*
 * Plain holder of a model's id, title, vendor and driver.
 */
namespace Garvanex.Migration.SourceObjects
{
	public class SourceModelInfo
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public string Vendor { get; set; }
		public string Driver { get; set; }
	}
}
