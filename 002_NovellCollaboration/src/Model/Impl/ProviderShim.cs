/*
 * Base Provider for an account with no live backend; it answers as though the account held
 * nothing. Listing and reading calls return new empty collections. Document, version, user and
 * folder lookups throw the model's not-found exceptions, and ReadFoldersById throws
 * NotSupportedException. Updates, watches and version increments do nothing. Subclasses override
 * the virtual members to serve real content for some ids, as PendingProvider does for queued
 * uploads.
 */
namespace Novell.Collaboration.Model.Impl
{
	using System;
    using System.IO;
    using System.Collections.Generic;
	using Novell.Collaboration.Model.Exceptions;

    /// <summary>
    /// Allow for virtual provider functions - contextual stand ins for actual functionality 
    /// in some cases
    /// </summary>
    public class ProviderShim : Provider
    {
        /// <summary>
        /// Only UserName is read here, by the User property.
        /// </summary>
        protected Account _account;
        /// <summary>
        /// Create a shim of a provider pointing at an Account
        /// </summary>
        public ProviderShim(Account account)
        {
            _account = account;
        }
        /// <summary>
        /// The account we are proxying for
        /// </summary>
        public Account Account { get { return _account; } }

        /// <summary>
        /// A new dictionary on each call, so a caller that changes it does not affect later calls.
        /// </summary>
        public virtual Dictionary<string, FolderCategory> FolderCategories { get { return new Dictionary<string, FolderCategory>(); } }
        /// <summary>
        /// Builds a user brief from the account's user name alone, without contacting any server.
        /// </summary>
        public virtual UserBrief User { get { return new UserBriefImpl(_account.UserName); } }
        public virtual List<Folder> ReadFolders(string parentId) { return new List<Folder>(); }
        /// <summary>
        /// Throws rather than answering that none of the folders exist, so a provider without this
        /// lookup keeps its recent places when they are refreshed.
        /// </summary>
        public virtual List<Folder> ReadFoldersById(IEnumerable<string> folderIds) { throw new NotSupportedException("Folders can't be read by id"); }
        public virtual List<DocumentBrief> ListDocuments(string folderId, string[] extensions) { return new List<DocumentBrief>(); }
        public virtual List<DocumentBrief> Search(string searchString, string[] extensions) { return new List<DocumentBrief>(); }
        /// <summary>
        /// Throwing lets callers treat ids unknown to the shim like missing documents;
        /// PendingProvider falls back here when no pending upload matches.
        /// </summary>
        public virtual Document GetDocument(string docId) { throw new DocumentNotFoundException(docId, "Document does not exist"); }
        public virtual void UpdateDocument(string docId, DocumentUpdate update) { }
        /// <summary>
        /// Reports the target folder as not found, so no document can be created through the shim.
        /// </summary>
        public virtual Document CreateDocument(string folderId, string filename, string filepath, DocumentUpdate info, CreateMode mode) { throw new LocationNotFoundException(folderId, "Folder does not exist", null); }

        public virtual Stream OpenFile(string docId, string versionKey) { throw new DocumentNotFoundException(docId, "Document does not exist"); }
        /// <summary>
        /// PendingProvider overrides this to save through the real provider instead.
        /// </summary>
        public virtual void SaveFile(string docId, string path, string version) { throw new DocumentNotFoundException(docId, "Document does not exist"); }

        public virtual ICollection<Model.Version> GetVersions(string docId) { return new List<Model.Version>(); }
        /// <summary>
        /// The version id is passed as the id of the DocumentNotFoundException.
        /// </summary>
        public virtual void DeleteVersion(string versionId) { throw new DocumentNotFoundException(versionId, "Version does not exist"); }
        public virtual void UpdateVersion(string versionId, VersionUpdate update) { throw new DocumentNotFoundException(versionId, "Version does not exist"); }
        public virtual void PromoteVersionToCurrent(string versionId) { throw new DocumentNotFoundException(versionId, "Version does not exist"); }
        /// <summary>
        /// Non-virtual, unlike most members; it returns the version unchanged, e.g. "2.1" gives
        /// "2.1".
        /// </summary>
        public string NextMajorVersion(string version) { return version; }
        public void IncrementMajorVersion(string docId, string versionKey) { }

        public virtual List<Comment> ReadComments(string docId, int max, DateTime? newerthan) { return new List<Comment>(); }
        /// <summary>
        /// Throws for every document, so no comment can be added through the shim.
        /// </summary>
        public virtual Comment AddComment(string docId, TextContent comment) { throw new DocumentNotFoundException(docId, "Version does not exist"); }
        public virtual User GetUser(string userId) { throw new UserNotFoundException(userId, "User does not exist"); }
        /// <summary>
        /// No default save locations are offered.
        /// </summary>
        public virtual ICollection<Folder> GetDefaultSaveLocations() { return new List<Folder>(); }

        /// <summary>
        /// The watch and unwatch methods register nothing, so the shim never invokes the handlers
        /// passed to them.
        /// </summary>
        public virtual void WatchDocument(string docId, DateTime modified, DocumentChangedEventHandler DocumentChanged) {; }
        public virtual void UnwatchDocument(string docId, DocumentChangedEventHandler DocumentChanged) {; }
        public virtual void WatchComments(string docId, DateTime modified, CommentsChangedEventHandler CommentsChanged) {; }
        public virtual void UnwatchComments(string docId, CommentsChangedEventHandler CommentsChanged) {; }
    }
}
