using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	/// <summary>
	/// Item of permission list
	/// </summary>
	public class Permission
	{
		/// <summary>
		/// Permission ID
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0)]
		public int Id { get; set; }

		/// <summary>
		/// Recepient ID
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0)]
		public int RecepientId { get; set; }

		/// <summary>
		/// Subject of authorization
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0)]
		public int ResourceId { get; set; }

		/// <summary>
		/// Enumeration for <see cref="VerbString" />
		/// </summary>
		[XmlIgnore]
		[XmlAttribute]
		public Verbs Verb { get; set; }

		/// <summary>
		/// Permission type
		/// </summary>
		[XmlAttribute("Verb")]
		public string VerbString
		{
			get { return Verb.ToString(); }
			set
			{
				// Matching ignores case, so "read" and "READ" give the same verb. A missing or
				// unknown verb falls back to Verbs.Invalid, the zero value, without raising an
				// error. Enum.TryParse also accepts numeric text, so "7" parses even if no member
				// has that value. There is no DefaultValue here, so the verb attribute is always
				// written.
				if (Enum.TryParse<Verbs>(value, true, out var verb))
					Verb = verb;
				else
					Verb = Verbs.Invalid;
			}
		}

		/// <summary>
		/// Authorization target type: named resources from
		/// <see cref="Model.Migration.Api.EntityTerms" /> or
		/// <see cref="Model.Migration.Api.SystemResources" />
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string SourceType { get; set; }

		/// <summary>
		/// Default resource title
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string SourceTitle { get; set; }

		/// <summary>
		/// Authorization subject: named resources from <see cref="Model.Migration.Api.EntityTerms" /> or
		/// <see cref="Model.Migration.Api.SystemResources" />
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string TargetType { get; set; }

		/// <summary>
		/// Default resource title
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string TargetTitle { get; set; }
	}
}
