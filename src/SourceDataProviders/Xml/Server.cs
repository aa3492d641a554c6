using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Server identifier and title
	/// </summary>
	public class Server
	{
		/// <summary>
		/// Server ID. This is the only mandatory section for an archive to import.
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Server title
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }
	}
}
