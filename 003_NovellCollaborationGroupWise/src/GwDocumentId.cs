using System;

using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;


namespace Novell.Collaboration.GroupWise
{
	/// <summary>
	/// Abstraction for GroupWise document ids
	/// </summary>
	internal class GwDocumentId
	{
#region Constants

		/// <summary>
		/// Asmx service uid qualifier types
		/// </summary>
		private const uint UID_TYPE_LIBRARY = 67;
		private const uint UID_TYPE_DOCUMENT = 68;
		private const uint UID_TYPE_VERSION = 69;
	
		/// <summary>
		/// Version states available for documents
		/// </summary>
		public enum VersionType
		{
			Official,
			Current,
			Specific,
		};
		
		// Version type string maps
		public const String VERSION_OFFICIAL = "official";
		public const String VERSION_CURRENT = "current";
		public const String VERSION_SPECIFIC = "version";		
		
		// Export enum compatability
		public const VersionType Current = VersionType.Current;
		public const VersionType Official = VersionType.Official;
		public const VersionType Specific = VersionType.Specific;
		
#endregion
		
#region Fields
		
		protected String _libId;
		protected uint _docNum;
		protected uint _verNum;
		protected VersionType _verType;

#endregion
            
#region Constructor Methods

		/// <summary>
		/// Constructor for a fully qualified document version specifier
		/// </summary>
		public GwDocumentId(String libId, uint docNum, uint verNum) 
		 : this(libId, docNum, verNum, VersionType.Specific)
		{
		}
		
		/// <summary>
		/// Anything from the first '@' on is removed, so "lib@67" and "lib" give the same id; a
		/// null libId throws.
		/// </summary>
		public GwDocumentId(String libId, uint docNum, uint verNum, VersionType verType) 
		{
			// Check for qualified library id values that shouldn't be here
			int idx = libId.IndexOf('@');
			if(idx >= 0)
			{
				libId = libId.Substring(0, idx);
			}
			
			_libId = libId;
			_docNum = docNum;
			_verNum = verNum;		
			_verType = verType;
		}
		
#endregion

#region Accessors
	
		public String LibraryId
		{
			get 
			{ 
				// Example: library "lib" renders as "lib@67"; the constructor strips the suffix
				// again, so the value round-trips.
				return String.Format("{0}@{1}", _libId, GwDocumentId.UID_TYPE_LIBRARY);
			}
		}
		
		public String LibraryDPU
		{
			get 
			{
				return _libId;
			}
		}
	
		public uint DocumentNumber
		{
			get 
			{
				return _docNum;
			}
		}
		
		
		public uint VersionNumber
		{
			get 
			{ 
				return _verNum; 
			}
		}

		/// <summary>
		/// Gives the version number only for specific versions; otherwise the words "official" or
		/// "current".
		/// </summary>
		public String VersionString
		{
			get
			{
				String version = null;

				switch(_verType) 
				{ 
					case VersionType.Official: 
						 version = GwDocumentId.VERSION_OFFICIAL;
						 break;
		
					case VersionType.Current:
						 version = GwDocumentId.VERSION_CURRENT;
						 break; 
					
					case VersionType.Specific:
					default:
						 version = _verNum.ToString();
						 break;
				}
				return version;
			}
		}
		
		/// <summary>
		/// Example: library "lib", document 12 gives "lib:12@68".
		/// </summary>
		public String DocumentId
		{
			get 
			{ 
				return String.Format("{0}:{1}@{2}", _libId, _docNum, 
					GwDocumentId.UID_TYPE_DOCUMENT);
			}
		}

		/// <summary>
		/// Example: library "lib", document 12, version 3 gives "lib:12:3@69".
		/// </summary>
		public String VersionId
		{
			get 
			{ 
				return String.Format("{0}:{1}:{2}@{3}", _libId, _docNum, _verNum,  
					GwDocumentId.UID_TYPE_VERSION);
			}
		}

		public bool IsCurrent
		{
			get { return _verType == VersionType.Current; }
		}

		public bool IsOfficial
		{
			get { return _verType == VersionType.Official; }
		}


#endregion

#region Methods

		/// <summary>
		/// Duplicates our document id with a new version number
		/// </summary>
		public GwDocumentId WithVersionNumber(uint verNum)
		{
			// Passes the qualified library id; the constructor strips the "@67" suffix, so the
			// library part is unchanged.
			return new GwDocumentId(this.LibraryId, _docNum, verNum, _verType);
		}

		
		/// <summary>
		/// Parses document id into its component parts
		/// </summary>
		public static GwDocumentId Parse(String idStr)
		{
			// ID encoded in GW assumes the format "uid:doc:ver:type"
			// Validate its structure first
			String[] uidParts = idStr.Split(new char[] { ':' });
			if(uidParts.Length != 4)
			{
				throw new InvalidIdException(idStr);
			}

			// Extract and validate ids
			String lib = uidParts[0];
		
			String docStr = uidParts[1];
			String verStr = uidParts[2];
			String typeStr = uidParts[3];
			
			// Parse Document id and version number
			uint doc, ver;
			VersionType type = VersionType.Current;
			
			// Negative, non-numeric or too-large numbers fail TryParse and are rejected as invalid
			// ids.
			if(!UInt32.TryParse(docStr, out doc))
			{
				throw new InvalidIdException(idStr);
			}
			
			if(!UInt32.TryParse(verStr, out ver))
			{
				throw new InvalidIdException(idStr);
			}
						
			// Parse the version type
			// Note: We're being generous with backwards compatability of version ids here
			if(typeStr == VERSION_SPECIFIC)
			{
				type = VersionType.Specific;
			}
			else if(typeStr == VERSION_OFFICIAL)
			{
				type = VersionType.Official;
			}
			else if(typeStr == VERSION_CURRENT)
			{
				type = VersionType.Current;
			}
			else
			{
				throw new InvalidIdException(idStr);
			}
			
			return new GwDocumentId(lib, doc, ver, type);			
		}

		/// <summary>
		/// Renders the id as an encoded string
		/// </summary>
		public override String ToString()
		{
			String verType = null;
			
			// Convert VersionType value to its string form
			switch(_verType)
			{
			case VersionType.Official:
				verType = VERSION_OFFICIAL;
				break;
			case VersionType.Current:
				verType = VERSION_CURRENT;
				break;
			case VersionType.Specific:
			default:
				verType = VERSION_SPECIFIC;
				break;
			}
			
			return String.Format("{0}:{1}:{2}:{3}", _libId, _docNum, _verNum, verType);
		}
		
#endregion
			
	}
}
