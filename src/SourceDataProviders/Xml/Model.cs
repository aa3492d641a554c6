using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Meta data of current device model
	/// </summary>
	public class Model
	{
		/// <summary>
		/// Model ID
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Model title
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }

		/// <summary>
		/// Device vendor code
		/// </summary>
		[XmlAttribute]
		public string Vendor { get; set; }

		/// <summary>
		/// Device driver code
		/// </summary>
		[XmlAttribute]
		public string Driver { get; set; }
	}
}
