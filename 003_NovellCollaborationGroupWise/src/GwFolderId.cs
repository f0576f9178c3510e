using System;

using Novell.Collaboration.Model.Exceptions;


namespace Novell.Collaboration.GroupWise
{
	/// <summary>
	/// Abstraction for GroupWise collection folder ids
	/// </summary>
	internal class GwFolderId
	{
#region FolderType Enum and String Mapping

		public enum FolderType
		{ 
			Libraries,
			Library,
			Folder,
		}	
		
		/// <summary>
		/// Converts folder type to String
		/// Note: Although it looks cleaner and more readable, an abstraction layer in a map should be 
		/// delayed until it's more evident that the map will not be performance constrained
		/// </summary>
		public static String TypeToString(FolderType type)
		{
			// Any value that is not Libraries or Library renders as "f".
			String folderStr = "";
			switch(type)
			{
				case FolderType.Libraries: 
					folderStr = "r";
					break;
					
				case FolderType.Library: 
					folderStr = "l"; 
					break;
					
				case FolderType.Folder: 
				default: 
					folderStr = "f";
					break;				
			}
			return folderStr;
		}
			
		/// <summary>
		/// Converts string folder type to FolderType value
		/// </summary>
		public static FolderType TypeFromString(String strType)
		{		
			// Matching is exact and case-sensitive; an unknown code throws, and Parse wraps that
			// in InvalidIdException.
			if(strType == "r")
			{ 
				return FolderType.Libraries;
			}
			else if(strType == "l")
			{ 
				return FolderType.Library;
			}
			else if(strType == "f")
			{ 
				return FolderType.Folder;
			}
			
			// Hopefully this is never thrown
			throw new System.Exception("Invalid folder type: " + strType);
		}
		
#endregion

#region Fields

		protected FolderType _type;
		protected String _id;

		/// <summary>
		/// Public construction gives a plain folder; the other types come from the subclasses or
		/// Parse.
		/// </summary>
		public GwFolderId(String id)
		 : this(FolderType.Folder, id)
		{
		}

		/// <summary>
		/// Constructor for non-Folder types
		/// </summary>
		/// <param name="type"></param>
		/// <param name="id"></param>
		protected GwFolderId(FolderType type, String id)
		{
			_type = type;
			_id = id;
		}

#endregion
		
#region Accessors

		public FolderType Type
		{
			get { return _type; }
		}
			
		public String Id
		{
			get { return _id; }
		}

#endregion

#region Parse and Render

		/// <summary>
		/// Parses an encoded string into a proper folder id object
		/// </summary>
		public static GwFolderId Parse(String idStr)
		{
			try 
			{				
				// First separate them
				int colon = idStr.IndexOf(':');
				// Rejects a missing delimiter and also an empty type code before it, such as ":x".
				if(colon <= 0)
				{
					throw new System.Exception("Folder id missing ':' type delimiter: " + idStr);
				}

				FolderType type = TypeFromString(idStr.Substring(0, colon));
				// Everything after the first colon is the id, so ids may themselves contain ':'.
				String id = idStr.Substring(colon + 1);
				return new GwFolderId(type, id);
			}
			catch(System.Exception e)
			{
				// Every parse failure, including a null idStr, surfaces as InvalidIdException
				// carrying the input string.
				throw new InvalidIdException(idStr, e);
			}			
		}
		
		/// <summary>
		/// Renders this folder into its String form
		/// </summary>
		public override String ToString()
		{
			// Example: a library with id "abc" renders as "l:abc", which Parse reads back.
			return String.Format("{0}:{1}", TypeToString(_type), _id);
		}
	
#endregion
	
	}
}
