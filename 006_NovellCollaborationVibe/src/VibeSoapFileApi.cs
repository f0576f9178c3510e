/*
 * Implements the file operations through the provider's SOAP service; ServiceCall gives each
 * lambda the service client and a token. Whole files are read into memory for upload, and
 * downloaded bytes are wrapped in a MemoryStream.
 */
using System;
using System.IO;
using System.ServiceModel;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	internal class VibeSoapFileApi : VibeFileApi
	{	 
		protected VibeProvider _provider;
		
		public VibeSoapFileApi(VibeProvider provider)
		{
			this._provider = provider;
		}
		
		public void AddFile(Int64 entryId, String filename, String filePath, String dataItemName)
		{
			this._provider.ServiceCall((vibe, token) => 
			    	vibe.folder_uploadFileAsByteArray(token, entryId, dataItemName, filename, File.ReadAllBytes(filePath)));
		}
		
		public Stream GetFile(VibeDocumentId id)
		{
			Byte[] content = null;
			Stream stream = null;
			// Current content is fetched by file id and an older version by version id; both calls
			// also need the entry id.
			if (id.IsCurrentVersion)
			{
				content = this._provider.ServiceCall((vibe, token) => vibe.folder_getAttachmentAsByteArray(token, id.EntryId, id.FileId));
			}
			else
			{
				content = this._provider.ServiceCall((vibe, token) => vibe.folder_getFileVersionAsByteArray(token, id.EntryId, id.VersionId));
			}
			
			stream = new MemoryStream(content);
			return stream;
		}

		public Stream GetUserFile(Int64 userId, String fileId)
		{
			Stream stream = null;
			Byte[] content = null;

			content = this._provider.ServiceCall((vibe, token) => vibe.profile_getAttachmentAsByteArray(token, userId, fileId));
						
			stream = new MemoryStream(content);
			return stream;
		}
		
		public void SaveFile(VibeDocumentId id, String filePath, Int32? expectedServerVersion)
		{
			// The same empty data item name is sent on both save paths.
			var fileUpdateDataItemName = "";
			var content = File.ReadAllBytes(filePath);
			
			// The conditional upload reports success as a bool, and false is turned into
			// SaveVersionConflict; a null expected version takes the unconditional call instead.
			if (expectedServerVersion != null)
			{
				var didSave = this._provider.ServiceCall((vibe, token) => 
				                                vibe.folder_uploadAttachmentAsByteArrayConditional(token, id.EntryId, fileUpdateDataItemName, id.FileId, content, expectedServerVersion.Value, 0, 0));
				if (!didSave)
				{
					throw new SaveVersionConflict("Document modified on server");
				}
			}
			else
			{
				this._provider.ServiceCall((vibe, token) => 
			                  vibe.folder_uploadAttachmentAsByteArray(token, id.EntryId, fileUpdateDataItemName, id.FileId, content));
			}
		}
	}
}
