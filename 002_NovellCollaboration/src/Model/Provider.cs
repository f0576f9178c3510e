/*
 * Contract that each server connection implements. It covers browsing folders, listing and
 * searching documents, reading, updating and creating documents, and transferring file content. It
 * also manages versions and comments, looks up users, and registers change watchers. Documents are
 * addressed by string ids, while versions use version ids or version keys. Each Watch method has a
 * matching Unwatch method that takes the same document id and handler.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// A provider is a connection to a document source. Each type of server (Teaming 2.x, Teaming 9,
	/// Filr, WebDAV, etc) require their own implementation of this class in order to work.
	/// </summary>
	public interface Provider
	{
		Account    Account    { get; }
		UserBrief  User       { get; }
		
		Dictionary<string,FolderCategory> FolderCategories { get; }
		
		List<Folder>     ReadFolders( string parentId );
		List<Folder>     ReadFoldersById( IEnumerable<string> folderIds );
		List<DocumentBrief> ListDocuments( string folderId, string[] extensions );
		List<DocumentBrief> Search( string searchString, string[] extensions );
		
		Document GetDocument( string docId );
		void     UpdateDocument( string docId, DocumentUpdate update );
		/// <summary>
		/// The mode decides what happens when the file name is already in use in the folder; for
		/// example, CreateMode.Create raises DuplicateFileException.
		/// </summary>
		Document CreateDocument( string folderId, string filename, string filepath, DocumentUpdate info, CreateMode mode );

		Stream OpenFile( string docId, string versionKey = null );
		void SaveFile( string docId, string path, string versionKey );
		
		ICollection<Version> GetVersions( string docId );
		void DeleteVersion( string versionId );
		void UpdateVersion( string versionId, VersionUpdate update );
		void PromoteVersionToCurrent( string versionId );
		string NextMajorVersion( string version );
		
		void IncrementMajorVersion( string docId, string versionKey );
		
		List<Comment> ReadComments( string docId, int max, DateTime? newerthan );
		Comment AddComment( string docId, TextContent comment );
		
		User    GetUser( string userId );
		
		ICollection<Folder> GetDefaultSaveLocations();
		
		/// <summary>
		/// The handler type here is the one defined in DocumentChangedEventHandler, which receives
		/// the whole Document.
		/// </summary>
		void WatchDocument( string docId, DateTime modified, DocumentChangedEventHandler DocumentChanged );
		void UnwatchDocument(string docId, DocumentChangedEventHandler DocumentChanged );
		void WatchComments( string docId, DateTime modified, CommentsChangedEventHandler CommentsChanged );
		void UnwatchComments( string docId, CommentsChangedEventHandler CommentsChanged );
	}
}
