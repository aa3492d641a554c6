using System.ComponentModel;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Security subject i.e. user
	/// </summary>
	public class User
	{
		/// <summary>
		/// User ID
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Security user display name
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }

		/// <summary>
		/// Username for authentication
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }

		/// <summary>
		/// Security user display name
		/// </summary>
		[XmlIgnore]
		public string FullName
		{
			// Alias over Title with no storage of its own. Setting FullName changes the serialized
			// Title, and XmlIgnore keeps the value from being written twice.
			get { return Title; }
			set { Title = value; }
		}

		/// <summary>
		/// Username for authentication
		/// </summary>
		[XmlIgnore]
		public string LoginName
		{
			// Alias over Name, sharing its storage the same way as FullName shares Title.
			get { return Name; }
			set { Name = value; }
		}

		/// <summary>
		/// User e-mail address
		/// </summary>
		[XmlAttribute]
		public string Email { get; set; }

		/// <summary>
		/// Boolean flag for <see cref="EnabledString"/>
		/// </summary>
		[XmlIgnore]
		[XmlAttribute]
		public bool Enabled { get; set; }

		/// <summary>
		/// A flag indicating whether the user is enabled:
		/// 0 or false — user is disabled, 1 or true — user is enabled
		/// </summary>
		[XmlAttribute("Enabled")]
		[DefaultValue("0")]
		public string EnabledString
		{
			// Normalized to "1" or "0" on write. "0" matches DefaultValue, so disabled users are
			// written without the attribute.
			get { return Enabled ? "1" : "0"; }
			set { Enabled = XmlHelper.ParseBool(value); }
		}

		/// <summary>
		/// User password
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string Password { get; set; }
	}
}
