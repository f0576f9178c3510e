using System;
using System.Xml.Serialization;

namespace Novell.Collaboration.Vibe.Rest
{
	/// <summary>
	/// The metadata the REST service returns for a file (/rest/files/{id}/metadata).
	/// </summary>
	[XmlRoot("fileProperties")]
	public class FileProperties
	{
		[XmlElement("id")]
		public string Id;

		[XmlElement("name")]
		public string Name;

		[XmlElement("length")]
		public long Length;

		[XmlElement("versionNumber")]
		public int VersionNumber;

		[XmlElement("majorVersion")]
		public int MajorVersion;

		[XmlElement("minorVersion")]
		public int MinorVersion;
	}
}
