using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Device configuration data
	/// </summary>
	public class Device
	{
		/// <summary>
		/// Device ID
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Device title
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }

		/// <summary>
		/// Host name for device communication
		/// </summary>
		[XmlAttribute]
		public string Host { get; set; }

		/// <summary>
		/// Port for communication with host
		/// </summary>
		[XmlAttribute]
		public int Port { get; set; }

		/// <summary>
		/// Device username
		/// </summary>
		[XmlAttribute]
		public string Username { get; set; }

		/// <summary>
		/// Device password
		/// </summary>
		[XmlAttribute]
		public string Password { get; set; }

		/// <summary>
		/// Device model reference
		/// </summary>
		[XmlElement]
		public Model Model { get; set; }

		/// <summary>
		/// Channel list under current device
		/// </summary>
		[XmlElement(ElementName = "Channel")]
		public List<Channel> Channels { get; set; }
	}
}
