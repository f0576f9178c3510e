using System;
using System.IO;
using Microsoft.Office.Core;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.UX.ViewModel;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Events;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>
	/// Information about document in Office App.
	/// </summary>
	internal class OpenDocument
	{
		#region Fields...

		protected InfoPaneViewModel _model;
		protected ManagedFile _file;
		protected OfficeDocument _appdoc;
		protected TaskPaneController _taskpane;
		protected bool _ignoreSave;

		#endregion

		#region Constructors...

		/// <summary>Constructor.</summary>
		/// <param name="provider">Provider of the document</param>
		/// <param name="document">The document</param>
		/// <param name="file">Managed file</param>
		public OpenDocument(Provider provider, Document document, ManagedFile file)
		{
			_model = new InfoPaneViewModel(provider, document);
			// The model's conflict event is passed on through OnModelConflictDetected, so
			// subscribers attach to ConflictDetected here instead of the model.
			_model.ConflictDetected += this.OnModelConflictDetected;
			_file = file;
		}

		#endregion

		#region Public properties...

		/// <summary>Returns the OfficeDocument of the opendocument</summary>
		/// <value>A OfficeDocument</value>
		public OfficeDocument AppDoc
		{
			get { return _appdoc; }
			set { _appdoc = value; }
		}

		/// <summary>Returns whether the document can be compared</summary>
		/// <value>A bool</value>
		public bool CanCompare
		{
			get { return _appdoc == null ? false : _appdoc.CanCompare; }
		}

		/// <summary>Returns whether the document can be merged</summary>
		/// <value>A bool</value>
		public bool CanMerge
		{
			get { return _appdoc == null ? false : _appdoc.CanMerge; }
		}

		/// <summary>The document.</summary>
		public Document Document
		{
			get { return _model.Document; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("Document cannot be set to null");
				// Only a newer copy of the same document may be assigned; a different Id throws so
				// this wrapper always keeps tracking one document.
				if (value.Id != _model.Document.Id)
					throw new InvalidOperationException("You can only update and not change document");
				_model.Document = value;
			}
		}

		/// <summary>The document id. Shorthand for OpenDocument.Document.Id</summary>
		public string Id
		{
			get { return Document.Id; }
		}

		/// <summary>Returns whether user can lock the document</summary>
		/// <value>Whether document is lockable by current user</value>
		public bool CanLock
		{
			get { return Document.Rights.CanLock; }
		}

		/// <summary>Returns the conflicting document if conflict was detected</summary>
		public Document Conflict
		{
			get { return _model.Conflict; }
		}

		/// <summary>Returns if save handler is ignored.</summary>
		public bool IsIgnoreSave {
			get { return _ignoreSave; }
		}

		/// <summary>Returns if it has conflict or not</summary>
		/// <value>Whether document is conflicted</value>
		public bool IsConflicted
		{
			get { return _model.IsConflicted; }
		}

		/// <summary>Returns if a document is locked.</summary>
		/// <value>Whether document is locked</value>
		public bool IsLocked
		{
			get { return _model.IsLocked; }
			set { _model.IsLocked = value; }
		}

		/// <summary>Returns if document is managed or not.</summary>
		/// <value>Whether document is managed</value>
		public bool IsManaged
		{
			get { return _file != null; }
		}

		/// <summary>Returns if document is modified or not.</summary>
		/// <value>Whether document is modified</value>
		public bool IsModified
		{
			get
			{
				bool res = false;
				if (_appdoc != null)
					res = _appdoc.IsModified;
				// The local file is consulted only when the Office document reports no changes, so
				// either source being modified is enough.
				if (!res && _file  != null)
					res = _file.IsModified;
				return res;
			}
		}

		/// <summary>Returns whether document is in read-only mode.</summary>
		/// <value>Whether document is inaccessible for modification</value>
		public bool IsReadOnly
		{
			get { return _model.Document.IsReadOnly; }
		}

		/// <summary>Returns whether document is performing a merge</summary>
		/// <value>Whether document is performing a merge</value>
		public bool IsMerging { get; private set; }

		/// <summary>Gets or sets whether the document is being saved</summary>
		/// <value>A boolean</value>
		public bool IsSaving
		{
			get { return _model.IsSaving; }
			set { _model.IsSaving = value; }
		}

		/// <summary>Returns user who hold the lock on this document.</summary>
		/// <value>The user lock holder</value>
		public UserBrief LockedBy
		{
			get { return Document.Lock == null ? null : Document.Lock.LockedBy; }
		}

		/// <summary>Local copied file of the opened document</summary>
		/// <value>The file</value>
		public ManagedFile ManagedFile
		{
			get { return _file; }
		}

		/// <summary>Returns the full path of the opened document</summary>
		/// <value>A string</value>
		public string Path
		{
			// Without an Office document this falls back to the managed file, so it throws when
			// both are null.
			get { return _appdoc == null ? _file.FullPath : _appdoc.FullPath; }
		}

		/// <summary>The document provider.</summary>
		public Provider Provider
		{
			get { return _model.Provider; }
			set { _model.Provider = value; }
		}

		/// <summary>Returns the error message if an error occurred while saving the file</summary>
		/// <value>A string</value>
		public string SaveError
		{
			get { return _model.SaveError; }
			set { _model.SaveError = value; }
		}

		/// <summary>Returns the opendocument's taskpane</summary>
		/// <value>The taskpane</value>
		public TaskPaneController TaskPane
		{
			get { return _taskpane; }
		}

		#endregion

		#region Public methods...

		#region Event management...

		/// <summary>
		/// Called every time a document is open to ensure it has a TaskPane.
		/// </summary>
		/// <param name="tpfactory">The TaskPaneController factory.</param>
		public void OnOpened(TaskPaneControllerFactory tpfactory)
		{
			// create taskpane if needed.
			if (_taskpane == null && tpfactory != null)
				_taskpane = tpfactory.CreateController(_model);
			
		}

		/// <summary>
		/// Called when the Window/Document associated to this OpenDocument is activated.
		/// </summary>
		public void OnActivated()
		{
			if (_taskpane != null)
				_taskpane.Activate(_model);
		}

		/// <summary>
		/// Called when the Window/Document associated to this OpenDocument is deactivated.
		/// </summary>
		/// <param name="activated">The document that will be activated, or <c>null</c>.</param>
		public void OnDeactivated(OpenDocument activated)
		{
			if (_taskpane != null)
				_taskpane.Deactivate(activated != null ? activated.TaskPane : null);
		}

		/// <summary>
		/// Called when this document is closed, hides the TaskPane, and performs cleanup required before remove from list.
		/// </summary>
		public void OnClosed(FileManager fileMgr)
		{
			// unmanage local file
			fileMgr.CloseFile(_file);

			// hide taskpane
			if (_taskpane != null)
			{
				_taskpane.Close();
				_taskpane = null;
			}
			
			// The model's document is cleared last, after the task pane is closed, so the pane no
			// longer shows a closed document; any use of Document, Id or Save after this
			// dereferences null.
			_model.Document = null;
		}

		/// <summary>
		/// Delegate for the AfterSave event.
		/// </summary>
		/// <param name="doc">The document instance</param>
		public delegate void AfterSaveHandler(OpenDocument doc);

		/// <summary>
		/// Appends or removes event handler for AfterSave event
		/// </summary>
		public event AfterSaveHandler AfterSave;
		
		/// <summary>
		/// Applies the updated document.
		/// </summary>
		/// <param name="document">The updated document.</param>
		public void ApplyUpdatedDocument(Document document)
		{
			_model.ApplyUpdatedDocument(document);
		}

		/// <summary>
		/// Adds or removes event handler for conflict detect.
		/// </summary>
		public event ConflictDetectedEventHandler ConflictDetected;

		/// <summary>
		/// Forward conflict event from model with new event arg.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The arg</param>
		private void OnModelConflictDetected(object sender, ConflictDetectedEventArgs e)
		{
			// Listeners receive this OpenDocument as the sender, with fresh args built from the
			// model's current document and conflict, not the model's own args.
			if (ConflictDetected != null)
				ConflictDetected(this, new ConflictDetectedEventArgs(_model.Provider, _model.Document, _model.Conflict, false));
		}

		#endregion

		/// <summary>Clear IsModified flag.</summary>
		/// <remarks>
		/// As we don't have direct means to clear IsModified flag on Office App implementation except
		/// emulating saving of document, this method has to set flag to ignore any save and do just save
		/// thru Office app avoiding many other processing.
		/// </remarks>
		public void ClearModified()
		{
			if (_appdoc != null)
			{
				// Office offers no direct way to clear the modified flag, so a plain save is run
				// with the ignore flag raised, letting the save handler skip its usual processing.
				_ignoreSave = true;
				try
				{
					_appdoc.Save();
				}
				finally
				{
					// Reset even if Save throws, so later saves are processed.
					_ignoreSave = false;
				}
			}
		}

		/// <summary>Close office app document.</summary>
		public void Close()
		{
			if (_appdoc != null)
				_appdoc.Close();
		}

		/// <summary>Compare the office document with the specified file.</summary>
		/// <param name="path">Path to comparable file</param>
		public void Compare(string path)
		{
			if (_appdoc != null)
				_appdoc.Compare(path);
		}

		/// <summary>Merge the office document with the specified file.</summary>
		/// <param name="path">Path to mergable file</param>
		/// <param name="review">Flags to enabled review</param>
		/// <param name="saveAfterMerge">Whether to save as Vibe document after merge is done</param>
		/// <param name="getBaselinePath">Callback to get baseline stored away in Vibe for conflict</param>
		public void Merge(string path, bool review, bool saveAfterMerge, Func<string> getBaselinePath)
		{
			if (_appdoc != null)
			{
				// The modified state is captured before the merge, because the merge itself marks
				// the document as modified.
				bool wasModified = _appdoc.IsModified;
				IsMerging = true;
				_appdoc.Merge(path, review, getBaselinePath);
				IsMerging = false;
				// The conflict is cleared only after the merge call returns, so a merge that
				// throws leaves both the conflict and IsMerging set.
				_model.ClearConflict(true);
				// Only save Vibe document when requested only without review.
				if (!review)
				{
					// Without review the result is either saved through Save, which raises
					// AfterSave, or, when the document had no unsaved edits before the merge,
					// saved locally only to drop the modified flag the merge left.
					if (saveAfterMerge)
						Save();
					else if (!wasModified)
						_appdoc.Save();
				}
			}
		}

		/// <summary>Save the document.</summary>
		/// <param name="force">Whether to save the document even if it is modified or in conflict</param>
		/// <returns>Whether the document was saved or not</returns>
		public bool Save(bool force = false)
		{
			bool saved = false;
			if (!_model.Document.IsReadOnly && _appdoc != null)
			{
				// An unforced save of a conflicted document only raises ConflictDetected and
				// returns false, so conflicting content is not saved silently.
				if (_model.IsConflicted && !force)
					OnModelConflictDetected(this, new ConflictDetectedEventArgs(_model.Provider, _model.Document, _model.Conflict, false));
				else if (force || _model.Document is PendingDocument || IsModified)
				{
				// If we are forcing save, it means we have merged and made the changes
				// in the Word and this means that doc is no longer conflicted.
					if (force)
						_model.ClearConflict(true);

					// Ask the app to do the save
					_appdoc.Save();

					// AfterSave is raised only on the path that actually saved; read-only
					// documents, documents with no Office document and unmodified documents return
					// false without raising it.
					saved = true;
					if (AfterSave != null)
						AfterSave(this);
				}
			}
			return saved;
		}

		/// <summary>Check for latest document update.</summary>
		public void Update()
		{
			_model.CheckForUpdates();
		}

		public void UpdateDocumentProperties()
		{
		}

		#endregion
	}
}
