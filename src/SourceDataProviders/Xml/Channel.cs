using System.ComponentModel;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Channel configuration data
	/// </summary>
	public class Channel
	{
		/// <summary>
		/// Channel ID
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Channel name
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }

		/// <summary>
		/// Boolean field for <see cref="EnabledString"/>
		/// </summary>
		[XmlIgnore]
		[XmlAttribute]
		public bool Enabled { get; set; }

		/// <summary>
		/// A flag indicating whether the channel is enabled:
		/// 0 or false — channel is disabled, 1 or true – keep it enabled
		/// </summary>
		[XmlAttribute("Enabled")]
		[DefaultValue("0")]
		public string EnabledString
		{
			// Written back only as "1" or "0", whatever form was read, so "true" round-trips as
			// "1". Because "0" matches DefaultValue, a disabled channel's attribute is left out on
			// write.
			get { return Enabled ? "1" : "0"; }
			set { Enabled = XmlHelper.ParseBool(value); }
		}

		/// <summary>
		/// Parameter index, i.e. ordinal number
		/// </summary>
		[XmlAttribute]
		public int Index { get; set; }

		/// <summary>GUID field for <see cref="SourceGuidString"/></summary>
		[XmlIgnore]
		[XmlAttribute]
		public System.Guid SourceGuid { get; set; }

		/// <summary>
		/// GUID of the address in software context associated with the device
		/// or channel parameter. This field is mandatory for channel parameters
		/// while not applicable for equipment passports.
		/// </summary>
		[XmlAttribute("SourceGuid")]
		[DefaultValue("00000000-0000-0000-0000-000000000000")]
		public string SourceGuidString
		{
			// Written in upper case. An unparsable or missing value becomes Guid.Empty, whose text
			// equals the DefaultValue, so the attribute is then left out on write.
			get { return SourceGuid.ToString().ToUpper(); }
			set { SourceGuid = System.Guid.TryParse(value, out var guid) ? guid : System.Guid.Empty; }
		}
	}
}
