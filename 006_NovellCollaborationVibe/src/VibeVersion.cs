/*
 * Presents one server file version as a model version. Its id is the document id combined with the
 * version id, and its modification stamp is resolved through the user cache once, at construction.
 */
using System;
using Novell.Collaboration.Vibe.Service;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;

namespace Novell.Collaboration.Vibe
{
	public class VibeVersion : Novell.Collaboration.Model.Version
	{
		protected FileVersion _version;
		protected VibeDocumentId _id;
		protected UserDateTime _modified;
		
		public VibeVersion(UserCache titles, VibeDocumentId id, FileVersion version)
		{
			this._id = id.WithVersion(version.id);
			this._version = version;
			this._modified = VibeUserDateTime.FromTimestamp(version.modification, titles);
		}
		
		#region Version
		public String Id {
			get {
				return _id.ToString();
			}
		}

		public String Version {
			get {
				// Major 2 and minor 1 give "2.1".
				return String.Format("{0}.{1}", this._version.majorVersion, this._version.minorVersion);
			}
		}
		
		public UserDateTime Modified {
			get {
				return _modified;
			}
		}
		
		public Int64 Size {
			get {
				return _version.length;
			}
		}

		public TextContent Note {
			get { return new HtmlContent(_version.note); }
		}
		
		public VersionStatus Status {
			get {
				// Codes 1 to 3 map to Official, Draft and Obsolete; 0 and any unknown code give
				// None.
				switch(_version.status)
				{
				case 1:
					return VersionStatus.Official;
				case 2:
					return VersionStatus.Draft;
				case 3:
					return VersionStatus.Obsolete;
				case 0:
					return VersionStatus.None;
				default:
					return VersionStatus.None;
				}
			}
		}
		#endregion
	}
}
