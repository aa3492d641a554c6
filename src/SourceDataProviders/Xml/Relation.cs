using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Parent-child relationship between devices/channels and groups
	/// </summary>
	public class Relation
	{
		/// <summary>
		/// Key ID of the relation
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Group ID
		/// </summary>
		[XmlAttribute]
		public int Parent { get; set; }

		/// <summary>
		/// Device or channel ID
		/// </summary>
		[XmlAttribute]
		public int Child { get; set; }
	}
}
