using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Configuration archive entry
	/// </summary>
	[XmlRoot(ElementName = "Configuration")]
	public class Configuration
	{
		/// <summary>
		/// Warning list item
		/// </summary>
		[XmlElement(ElementName = "Warning")]
		public List<Warning> Warnings { get; set; }

		/// <summary>
		/// Source server identifier i.e. ID and title
		/// </summary>
		[XmlElement]
		public Server SourceServer { get; set; }

		/// <summary>
		/// Predefined device list for devices and channels to migrate
		/// </summary>
		[XmlArray(ElementName = "Devices")]
		public List<Device> Devices { get; set; }

		/// <summary>
		/// Channel without device association
		/// </summary>
		[XmlArray(ElementName = "OrphanChannels")]
		public List<Channel> OrphanChannels { get; set; }

		/// <summary>
		/// Device group list
		/// </summary>
		[XmlArray(ElementName = "DeviceGroups")]
		public List<Group> DeviceGroups { get; set; }

		/// <summary>
		/// Channel group list
		/// </summary>
		[XmlArray(ElementName = "ChannelGroups")]
		public List<Group> ChannelGroups { get; set; }

		/// <summary>
		/// User list for the predefined device list
		/// </summary>
		[XmlArray(ElementName = "Users")]
		public List<User> Users { get; set; }

		/// <summary>
		/// User group list
		/// </summary>
		[XmlArray(ElementName = "UserGroups")]
		public List<Group> UserGroups { get; set; }

		/// <summary>
		/// Option list of user and user groups for devices, virtual channels and device groups
		/// </summary>
		[XmlArray(ElementName = "Permissions")]
		public List<Permission> Permissions { get; set; }
	}
}
