using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Office.Core;
using Novell.Collaboration.Core;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.GroupWise;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.Vibe;
using log4net;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>
	/// The add-in's side of one Office application. Word, Excel and PowerPoint map their events
	/// onto the On* methods by document path; this class keeps the accounts, files, uploads,
	/// recent activity, the IPC server and the server documents open in the application.
	/// </summary>
	internal abstract class BaseOfficeApp : IProviderSource
	{
		protected static ILog _log = LogManager.GetLogger(typeof(BaseOfficeApp));

		#region Fields

		protected string _appName;
		protected Dispatcher _dispatcher;
		protected AccountManager _accountManager;
		protected FileManager _fileManager;
		protected UploadManager _uploadManager;
		protected RecentActivityManager _recentManager;
		protected IpcServer _ipc;
		protected TaskPaneControllerFactory _taskPaneFactory;
		protected Dictionary<string, OpenDocument> _documents = new Dictionary<string, OpenDocument>();
		protected Dictionary<string, OnDemandProvider> _providers = new Dictionary<string, OnDemandProvider>();
		protected OpenDocument _active;
		protected OpenDocument _saving;

		#endregion

		/// <summary>
		/// appName is the short name ("Word", "Excel", "PowerPoint") the launcher's pipe uses. The
		/// calling thread is the application's: upload and IPC events are handed back to it.
		/// </summary>
		protected BaseOfficeApp(string appName)
		{
			_appName = appName;
			_dispatcher = Dispatcher.CurrentDispatcher;
		}

		#region Start and stop

		/// <summary>
		/// Registers the account types, loads the accounts, creates the managers and starts the
		/// IPC server.
		/// </summary>
		public virtual void Start()
		{
			foreach (AccountType type in new[] { GroupWiseAccount.TYPE, VibeAccount.TYPE, FilrAccount.TYPE })
			{
				if (!AccountManager.IsRegistered(type.Id))
					AccountManager.Register(type);
			}
			_accountManager = new AccountManager();
			DebugLog(string.Format("{0} accounts loaded", _accountManager.Count));

			_fileManager = new FileManager();
			_uploadManager = new UploadManager(_appName);
			_uploadManager.UploadStarted += OnUploadStarted;
			_uploadManager.UploadComplete += OnUploadComplete;
			_recentManager = new RecentActivityManager(_appName);

			_ipc = new IpcServer(_appName);
			_ipc.IpcOpenDocument += OnIpcOpenDocument;
		}

		/// <summary>
		/// Stops the IPC server and leaves the temp copies still open to the temp cleaner.
		/// Calling it again does nothing.
		/// </summary>
		public virtual void Shutdown()
		{
			if (_ipc != null)
			{
				_ipc.IpcOpenDocument -= OnIpcOpenDocument;
				_ipc.Shutdown();
				_ipc = null;
				_uploadManager.UploadStarted -= OnUploadStarted;
				_uploadManager.UploadComplete -= OnUploadComplete;
				_fileManager.Shutdown();
			}
		}

		#endregion

		#region Public Properties

		public string AppName { get { return _appName; } }
		public AccountManager AccountManager { get { return _accountManager; } }
		public FileManager FileManager { get { return _fileManager; } }
		public UploadManager UploadManager { get { return _uploadManager; } }
		public RecentActivityManager RecentActivityManager { get { return _recentManager; } }
		public IpcServer IpcServer { get { return _ipc; } }

		/// <summary>Set once Office hands the add-in its task pane factory.</summary>
		public TaskPaneControllerFactory TaskPaneFactory
		{
			get { return _taskPaneFactory; }
			set { _taskPaneFactory = value; }
		}

		/// <summary>The server documents open in the application.</summary>
		public ICollection<OpenDocument> OpenDocuments { get { return _documents.Values; } }

		/// <summary>The tracked server document of the active window, or null.</summary>
		public OpenDocument ActiveOpenDocument
		{
			get
			{
				OfficeDocument appdoc = ActiveApplicationDocument;
				return appdoc == null ? null : OpenDocumentFor(appdoc.FullPath);
			}
		}

		/// <summary>A connect-on-first-use provider for each account.</summary>
		public IEnumerable<OnDemandProvider> Providers
		{
			get { return _accountManager.Accounts.Select(a => OnDemandProviderFor(a)).ToList(); }
		}

		public abstract OfficeDocument ActiveApplicationDocument { get; }
		public abstract CommandBars CommandBars { get; }
		public abstract string Name { get; }
		public abstract int LCID { get; }
		public abstract Dictionary<string, int> SaveFormats { get; }
		public abstract string Version { get; }

		public virtual bool CanCompare { get { return false; } }

		/// <summary>False where the application raises no event after a save; it is emulated then.</summary>
		public virtual bool HasNativeAfterSaveEvent { get { return false; } }

		/// <summary>The window to own the add-in's dialogs.</summary>
		public virtual IntPtr ActiveWindow
		{
			get { return Process.GetCurrentProcess().MainWindowHandle; }
		}

		public bool IsOffice2010OrNewer { get { return IsVersionOffice2010OrNewer(Version); } }

		#endregion

		#region Public Methods

		public abstract FileExtensionFilter[] GetExtensions(MsoFileDialogType dtype);

		/// <summary>Office 2010 is version 14.</summary>
		public static bool IsVersionOffice2010OrNewer(string version)
		{
			return GetMajorVersion(version) >= 14;
		}

		/// <summary>The number before the first dot of "14.0.4760", or 0.</summary>
		public static int GetMajorVersion(string version)
		{
			int major = 0;
			if (version != null)
				int.TryParse(version.Split('.')[0], out major);
			return major;
		}

		/// <summary>The tracked server document at that path, or null.</summary>
		public OpenDocument OpenDocumentFor(string path)
		{
			OpenDocument doc = null;
			if (path != null)
				_documents.TryGetValue(path, out doc);
			return doc;
		}

		/// <summary>
		/// Copies the server document's content to a temp file, opens it in the application
		/// (read-only when the document is) and tracks it.
		/// </summary>
		public OpenDocument OpenServerDocument(Provider provider, Document document, Stream content)
		{
			ManagedFile file = _fileManager.OpenFile(document, content);
			OpenDocument doc = OpenDocumentFor(file.FullPath);
			if (doc == null)
			{
				doc = new OpenDocument(provider, document, file);
				doc.AfterSave += OnAfterSave;
				_documents[file.FullPath] = doc;
			}
			OfficeDocument appdoc = OpenFile(file.FullPath, document.IsReadOnly);
			if (doc.AppDoc == null)
				doc.AppDoc = appdoc;
			OpenTaskPane(doc);
			return doc;
		}

		/// <summary>
		/// Saves a tracked document and uploads it; the application's own save events that this
		/// raises are not handled again.
		/// </summary>
		public bool SaveDocument(OpenDocument doc, bool force = false)
		{
			_saving = doc;
			try
			{
				return doc.Save(force);
			}
			finally
			{
				_saving = null;
			}
		}

		/// <summary>The saveable formats' filters only, those whose extensions SaveFormats names.</summary>
		public FileExtensionFilter[] FilterSupportedSaveExtensions(FileExtensionFilter[] extensions)
		{
			return extensions.Where(f => SaveFormats.ContainsKey(string.Join(",", f.Extensions))).ToArray();
		}

		/// <summary>IProviderSource: the connected provider of that account, or null for none.</summary>
		public Provider ProviderFor(string accountId)
		{
			Account account = _accountManager.Accounts.FirstOrDefault(a => a.Id == accountId);
			return account == null ? null : OnDemandProviderFor(account).Provider;
		}

		public OnDemandProvider OnDemandProviderFor(Account account)
		{
			OnDemandProvider provider;
			if (!_providers.TryGetValue(account.Id, out provider) || provider.Account != account)
			{
				provider = new OnDemandProvider(account);
				_providers[account.Id] = provider;
			}
			return provider;
		}

		#endregion

		#region Application side

		protected abstract void ActivateDocumentWindow(string path);
		protected abstract OfficeDocument OpenFile(string path, bool isreadonly);

		protected void DebugLog(string message)
		{
			_log.Debug(message);
		}

		/// <summary>Runs action on the application's thread.</summary>
		protected void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
		{
			if (_dispatcher.CheckAccess() && priority == DispatcherPriority.Normal)
				action();
			else
				_dispatcher.BeginInvoke(priority, action);
		}

		#endregion

		#region Document events

		protected virtual void OnDocumentOpened(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null)
				OpenTaskPane(doc);
		}

		/// <summary>Gives the document its task pane once Office has handed in the factory.</summary>
		private void OpenTaskPane(OpenDocument doc)
		{
			if (_taskPaneFactory != null)
				doc.OnOpened(_taskPaneFactory);
		}

		/// <summary>Moves the task pane from the document that was active to this one.</summary>
		protected virtual void OnDocumentActivated(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (_active != null && _active != doc)
				_active.OnDeactivated(doc);
			_active = doc;
			if (doc != null)
			{
				if (doc.AppDoc == null)
					doc.AppDoc = ActiveApplicationDocument;
				doc.OnActivated();
			}
		}

		/// <summary>A modified server document gets the SavePrompt; unless cancelled it is then closed.</summary>
		protected virtual void OnDocumentBeforeClose(string path, ref bool cancel)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null && !cancel)
			{
				if (doc.IsModified && !doc.IsReadOnly)
					ShowSavePrompt(doc);
				OnDocumentClosed(path);
			}
		}

		/// <summary>Kept apart so that closing needs WPF only when the prompt is shown.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSavePrompt(OpenDocument doc)
		{
			SavePrompt prompt = new SavePrompt(doc, _uploadManager);
			new WindowInteropHelper(prompt).Owner = ActiveWindow;
			prompt.ShowDialog();
		}

		/// <summary>
		/// Office's own save of a server document: where no after-save event follows, one is
		/// emulated once the save is done.
		/// </summary>
		protected virtual void OnDocumentBeforeSave(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null && doc != _saving && !doc.IsIgnoreSave && !HasNativeAfterSaveEvent)
			{
				Invoke(() =>
				{
					if (doc.AppDoc != null && !doc.AppDoc.IsModified)
						OnDocumentAfterSave(path, true);
				}, DispatcherPriority.ApplicationIdle);
			}
		}

		/// <summary>A server document saved by Office is saved through OpenDocument.Save, which uploads it.</summary>
		protected virtual void OnDocumentAfterSave(string path, bool success)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null && success && doc != _saving && !doc.IsIgnoreSave)
				SaveDocument(doc);
		}

		protected virtual void OnDocumentClosed(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null)
			{
				_documents.Remove(path);
				doc.AfterSave -= OnAfterSave;
				if (_active == doc)
					_active = null;
				doc.OnClosed(_fileManager);
			}
		}

		#endregion

		#region Uploads and IPC

		private void OnAfterSave(OpenDocument doc)
		{
			try
			{
				_uploadManager.SaveFile(doc.Provider, doc.Document, doc.Path);
			}
			catch (Exception e)
			{
				_log.Error("Error saving " + doc.Path, e);
				doc.SaveError = ErrorMessage.ForException(e, Properties.Resources.Err_Saving_Active_Document);
			}
		}

		private OpenDocument OpenDocumentById(string id)
		{
			return _documents.Values.FirstOrDefault(d => d.Document != null && d.Id == id);
		}

		private void OnUploadStarted(UploadEventArgs e)
		{
			Invoke(() =>
			{
				OpenDocument doc = OpenDocumentById(e.Document.Id);
				if (doc != null)
					doc.IsSaving = true;
			});
		}

		/// <summary>The uploaded version becomes the document's, or the error is shown in its pane.</summary>
		private void OnUploadComplete(UploadEventArgs e)
		{
			Invoke(() =>
			{
				OpenDocument doc = OpenDocumentById(e.Document.Id);
				if (doc != null)
				{
					doc.IsSaving = false;
					if (e.Error == null)
					{
						doc.ManagedFile.UpdateHash();
						doc.ApplyUpdatedDocument(e.Result);
					}
					else
						doc.SaveError = ErrorMessage.ForException(e.Error, Properties.Resources.Err_Saving_Active_Document);
				}
			});
		}

		/// <summary>OPEN from the launcher: an open document is activated, any other file opened.</summary>
		private void OnIpcOpenDocument(string path)
		{
			Invoke(() =>
			{
				try
				{
					ActivateDocumentWindow(path);
					OfficeDocument active = ActiveApplicationDocument;
					if (active == null || active.FullPath != path)
						OpenFile(path, false);
				}
				catch (Exception e)
				{
					_log.Warn("Unable to open " + path, e);
				}
			});
		}

		#endregion
	}
}
