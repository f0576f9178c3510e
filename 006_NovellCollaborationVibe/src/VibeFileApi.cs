using System;
using System.IO;

namespace Novell.Collaboration.Vibe
{
	// implementers of the VibeFileApi are passed to the document classes
	// this allows us to use different implementations (SOAP, REST) of the
	// low-level file operations. 
	internal interface VibeFileApi
	{
		void AddFile(Int64 entryId, String filename, String filePath, String dataItemName);
			
		Stream GetFile(VibeDocumentId id);
			
		Stream GetUserFile(Int64 userId, String fileId);
			
		/// <summary>
		/// A null expectedServerVersion saves without any conflict check; with a value, both
		/// implementations raise SaveVersionConflict when the server copy has moved on.
		/// </summary>
		void SaveFile(VibeDocumentId id, String filePath, Int32? expectedServerVersion);
	}
}
