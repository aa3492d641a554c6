using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Configuration group item
	/// </summary>
	public class Group
	{
		/// <summary>
		/// Group ID
		/// </summary>
		[XmlAttribute]
		public int Id { get; set; }

		/// <summary>
		/// Group title
		/// </summary>
		[XmlAttribute]
		public string Title { get; set; }

		/// <summary>
		/// Member ID collection
		/// </summary>
		[XmlIgnore]
		[XmlArray]
		[XmlArrayItem("Id")]
		public List<int> MemberList { get; set; }

		/// <summary>
		/// Space separated list of member IDs
		/// </summary>
		[XmlText]
		[XmlElement("Members")]
		public string MemberString
		{
			// A null list is written as an empty string.
			get { return string.Join(" ", MemberList ?? Enumerable.Empty<int>()); }
			set
			{
				// Runs of spaces give empty tokens, which are skipped, so "3  7 " yields [3, 7]. A
				// token that is not an integer makes int.Parse throw and fails the whole read.
				MemberList = value.Split(' ')
					.Where(x => !string.IsNullOrWhiteSpace(x))
					.Select(int.Parse)
					.ToList();
			}
		}
	}
}
