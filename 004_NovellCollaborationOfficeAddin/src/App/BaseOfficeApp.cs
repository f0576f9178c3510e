using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Office.Core;
using Novell.Collaboration.Core;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.GroupWise;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Events;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.OfficeAddin.Properties;
using Novell.Collaboration.UX;
using Novell.Collaboration.UX.Commands;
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
		/// <summary>Documents whose after-save is queued; their own AfterSave drops it.</summary>
		protected HashSet<OpenDocument> _afterSavePending = new HashSet<OpenDocument>();
		protected IRibbonUI _ribbon;
		protected HashSet<string> _trusted = new HashSet<string>();
		private static bool _commandsBound;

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
			ServicePointManager.ServerCertificateValidationCallback = OnValidateCertificate;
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
			set
			{
				_taskPaneFactory = value;
				_taskPaneFactory.DialogOpening += OnDialogOpening;
				_taskPaneFactory.VisibilityChanged += OnTaskPaneVisibilityChanged;
				BindTaskPaneCommands();
			}
		}

		/// <summary>Set by the ribbon's onLoad; invalidated when the active document's state changes.</summary>
		public IRibbonUI Ribbon
		{
			get { return _ribbon; }
			set { _ribbon = value; }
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
			OpenDocument doc = OpenDocumentFor(file.FullPath) ?? Track(new OpenDocument(provider, document, file));
			OfficeDocument appdoc = OpenFile(file.FullPath, document.IsReadOnly);
			if (doc.AppDoc == null)
				doc.AppDoc = appdoc;
			OpenTaskPane(doc);
			return doc;
		}

		/// <summary>Tracks a server document by its path; OnDocumentClosed lets it go.</summary>
		private OpenDocument Track(OpenDocument doc)
		{
			doc.AfterSave += OnAfterSave;
			doc.ConflictDetected += OnConflictDetected;
			_documents[doc.Path] = doc;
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
			Account account = AccountFor(accountId);
			return account == null ? null : OnDemandProviderFor(account).Provider;
		}

		private Account AccountFor(string accountId)
		{
			return _accountManager.Accounts.FirstOrDefault(a => a.Id == accountId);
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

		#region Commands

		/// <summary>Downloads a server document and opens it; all but a local copy is recorded as recent.</summary>
		public OpenDocument OpenFromServer(Provider provider, string docId)
		{
			Document document = provider.GetDocument(docId);
			OpenDocument doc;
			using (Stream content = provider.OpenFile(docId))
				doc = OpenServerDocument(provider, document, content);
			if (!(document is PendingDocument))
				_recentManager.Documents.Add(provider, document, DateTime.Now);
			return doc;
		}

		/// <summary>Runs a command; a failure is shown with its Err_ text through ErrorMessage.</summary>
		protected void Run(Action command, string error)
		{
			try
			{
				command();
			}
			catch (Exception e)
			{
				ShowError(e, error);
			}
		}

		/// <summary>Runs a command on the active server document, if there is one.</summary>
		protected void RunOnActive(Action<OpenDocument> command, string error)
		{
			OpenDocument doc = ActiveOpenDocument;
			if (doc != null)
				Run(() => command(doc), error);
		}

		/// <summary>Open: the OpenDialog over every account's provider.</summary>
		public void Open()
		{
			Run(() => ShowOpenDialog(null), Resources.Err_Opening_Document);
		}

		/// <summary>Save: the active server document is saved and uploaded.</summary>
		public void Save()
		{
			RunOnActive(doc => SaveDocument(doc), Resources.Err_Saving_Active_Document);
		}

		/// <summary>Save As: the SaveDialog, then the document is created on the server.</summary>
		public void SaveAs()
		{
			OfficeDocument appdoc = ActiveApplicationDocument;
			if (appdoc != null)
				Run(() => ShowSaveDialog(appdoc), Resources.Err_Saving_Active_Document_As);
		}

		/// <summary>My Dashboard: the user's own page on the active document's server, or the first account's.</summary>
		public void ShowDashboard()
		{
			Run(() =>
			{
				OpenDocument doc = ActiveOpenDocument;
				Provider provider = doc != null ? doc.Provider : Providers.Select(p => p.Provider).FirstOrDefault();
				if (provider != null)
					OpenUrl(provider.GetUser(provider.User.Id).Url);
			}, Resources.Err_Opening_Document_Link);
		}

		/// <summary>View Online: the document's address in the browser.</summary>
		public void ViewOnline()
		{
			RunOnActive(doc => OpenUrl(doc.Document.Url), Resources.Err_Opening_Document_Link);
		}

		/// <summary>Copy Link: the document's address on the clipboard.</summary>
		public void CopyLink()
		{
			RunOnActive(doc => System.Windows.Forms.Clipboard.SetText(doc.Document.Url), Resources.Err_Copying_Document_Link);
		}

		/// <summary>Lock or Unlock, through the task pane's view model.</summary>
		public void ToggleLock()
		{
			OpenDocument active = ActiveOpenDocument;
			RunOnActive(doc =>
			{
				if (doc.CanLock)
					doc.IsLocked = !doc.IsLocked;
				InvalidateRibbon();
			}, active != null && active.IsLocked ? Resources.Err_Unlocking_Document : Resources.Err_Locking_Document);
		}

		/// <summary>Update: the document checks the server for a newer version.</summary>
		public void Update()
		{
			RunOnActive(doc => doc.Update(), Resources.Err_Updating_Document);
		}

		public void ShowAccounts()
		{
			Run(() => ShowAccountsDialog(), Resources.Err_Account_Management);
		}

		public void ShowLocalCopies()
		{
			Run(() => ShowManagePending(), Resources.Err_Pending_Upload_Management);
		}

		/// <summary>A local copy opens as a PendingDocument through a PendingProvider until its upload lands.</summary>
		public void OpenPending(string key)
		{
			Run(() =>
			{
				PendingUpload upload = _uploadManager.Pending.First(u => u.Key == key);
				Account account = AccountFor(upload.Account);
				if (account == null)
				{
					ShowError(null, string.Format(Resources.Err_Invalid_Account_For_Pending_Upload, upload.Document.Filename));
					return;
				}
				PendingProvider provider = new PendingProvider(_uploadManager, account, this);
				OpenDocument doc = OpenFromServer(provider, upload.Document.Id);
				// A copy closed before its upload lands has no document left to take the provider.
				provider.RealProviderEstablished += real => Invoke(() => { if (doc.Document != null) doc.Provider = real; });
			}, Resources.Err_Opening_Pending_Document);
		}

		/// <summary>
		/// Recent Documents: reopened through its account's provider. When the account or the
		/// document is gone it may be removed from the list.
		/// </summary>
		public void OpenRecent(string key)
		{
			RecentDocument recent = _recentManager.Documents[key];
			Account account = recent == null ? null : AccountFor(recent.Provider);
			Run(() =>
			{
				if (account == null)
					RemoveRecent(recent, string.Format(Resources.Err_Recent_Document_Invalid_Account, recent.Name));
				else
				{
					try
					{
						OpenFromServer(OnDemandProviderFor(account).Provider, recent.Id);
					}
					catch (DocumentNotFoundException)
					{
						RemoveRecent(recent, string.Format(Resources.Err_Recent_Document_Not_Found, recent.Name));
					}
				}
			}, Resources.Err_Opening_Recent_Document);
		}

		/// <summary>Help: the online documentation, whose address is the HelpUrl setting.</summary>
		public void ShowHelp()
		{
			Run(() => OpenUrl(Settings.Default.HelpUrl), Resources.Err_Launching_Help);
		}

		public void ShowAbout()
		{
			Run(() => ShowAboutDialog(), Resources.Err_Help_About);
		}

		protected void OpenUrl(string url)
		{
			Process.Start(url);
		}

		/// <summary>
		/// Downloads a version of a document, named by its id or by a version key, to a temp copy named
		/// after the version.
		/// </summary>
		protected string DownloadVersion(Provider provider, Document document, string id, string versionKey, string version)
		{
			string name = string.Format("{0}-v{1}{2}", Path.GetFileNameWithoutExtension(document.Filename), version, Path.GetExtension(document.Filename));
			using (Stream content = provider.OpenFile(id, versionKey))
				return _fileManager.NewFile(name, content).FullPath;
		}

		/// <summary>The server's current version replaces the local copy of the document.</summary>
		protected void ReloadFromServer(OpenDocument doc)
		{
			Provider provider = doc.Provider;
			string id = doc.Id;
			OfficeDocument appdoc = doc.AppDoc;
			OnDocumentClosed(doc.Path);
			if (appdoc != null)
				appdoc.Close();
			OpenFromServer(provider, id);
		}

		protected void InvalidateRibbon()
		{
			if (_ribbon != null)
				_ribbon.Invalidate();
		}

		#endregion

		#region Dialogs

		/// <summary>The dialogs' providers show Connecting while they connect on the application's thread.</summary>
		private List<OnDemandProvider> DialogProviders()
		{
			List<OnDemandProvider> providers = Providers.ToList();
			foreach (OnDemandProvider provider in providers)
				provider.ConnectFunction = ConnectShowingProgress;
			return providers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Provider ConnectShowingProgress(Account account)
		{
			if (!_dispatcher.CheckAccess())
				return account.Connect();
			Connecting dlg = new Connecting(account);
			OnDialogOpening(dlg, false);
			dlg.ShowDialog();
			if (dlg.Error != null)
				throw dlg.Error;
			return dlg.Provider;
		}

		/// <summary>A server certificate with errors is accepted once CertificateError is continued; AlwaysTrust keeps it for the session.</summary>
		private bool OnValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
		{
			if (errors == SslPolicyErrors.None || _trusted.Contains(cert.GetCertHashString()))
				return true;
			bool trust = false;
			_dispatcher.Invoke(new Action(() => trust = ShowCertificateError(cert, chain, errors)));
			return trust;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ShowCertificateError(X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
		{
			CertificateError dlg = new CertificateError(cert, chain, errors);
			OnDialogOpening(dlg, false);
			bool trust = dlg.ShowDialog() == true;
			if (trust && dlg.AlwaysTrust)
				_trusted.Add(cert.GetCertHashString());
			return trust;
		}

		/// <summary>Every dialog is owned by the application's window.</summary>
		private void OnDialogOpening(Window dlg, bool modeless)
		{
			new WindowInteropHelper(dlg).Owner = ActiveWindow;
		}

		/// <summary>The active document's pane keeps the visibility the user chose, and the ribbon's toggle follows.</summary>
		private void OnTaskPaneVisibilityChanged(CustomTaskPane ctp)
		{
			OpenDocument doc = ActiveOpenDocument;
			if (doc != null && doc.TaskPane != null && doc.TaskPane.TaskPane == ctp)
				doc.TaskPane.OnVisibilityChanged(ctp.Visible);
			InvalidateRibbon();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowError(Exception e, string generic)
		{
			if (e != null)
				_log.Error(generic, e);
			MessageBox.Show(ErrorMessage.ForException(e, generic), Resources.Err_Caption, MessageBoxButton.OK, MessageBoxImage.Error);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveRecent(RecentDocument recent, string error)
		{
			string prompt = error + Environment.NewLine + Resources.Recent_Document_Remove_Prompt;
			if (MessageBox.Show(prompt, Resources.Err_Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
				_recentManager.Documents.Remove(recent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOpenDialog(PersistentLocation location)
		{
			OpenDialog dlg = new OpenDialog(DialogProviders(), GetExtensions(MsoFileDialogType.msoFileDialogOpen), _recentManager);
			OnDialogOpening(dlg, false);
			if (location != null)
				dlg.NavigateTo(location);
			if (dlg.ShowDialog() == true)
				OpenFromServer(dlg.Provider, dlg.SelectedItem.Id);
		}

		/// <summary>
		/// Saves the document into a temp folder in the chosen format and creates it on the server,
		/// asking through DuplicateDialog how to go on when the name is taken. The created document
		/// is tracked in place of the one it was saved from.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSaveDialog(OfficeDocument appdoc)
		{
			string oldpath = appdoc.FullPath;
			OpenDocument source = OpenDocumentFor(oldpath);
			SaveDialog dlg = new SaveDialog(DialogProviders(), GetExtensions(MsoFileDialogType.msoFileDialogSaveAs), _recentManager,
				source == null ? null : source.Provider, source == null ? null : source.Document, appdoc.FileName);
			OnDialogOpening(dlg, false);
			if (dlg.ShowDialog() != true)
				return;

			ManagedFile file = _fileManager.NewFile(dlg.FileName);
			bool exported;
			appdoc.SaveAs(file.FullPath, dlg.Extension, out exported);
			Document document = null;
			CreateMode mode = CreateMode.Create;
			while (document == null)
			{
				try
				{
					document = dlg.Provider.CreateDocument(dlg.Location.Id, dlg.FileName, file.FullPath, dlg.AdditionalProperties, mode);
				}
				catch (DuplicateFileException)
				{
					DuplicateDialog duplicate = new DuplicateDialog(dlg.FileName, dlg.Location.Name);
					OnDialogOpening(duplicate, false);
					if (duplicate.ShowDialog() != true)
						return;
					mode = duplicate.CreateMode;
				}
			}
			_recentManager.Documents.Add(dlg.Provider, document, DateTime.Now);
			if (exported)
				return;

			OnDocumentClosed(oldpath);
			// A document saved as new under a free name keeps the file Office wrote.
			ManagedFile saved = _fileManager.UpdateFile(file, document);
			saved.ResolveToExisting();
			OpenDocument doc = new OpenDocument(dlg.Provider, document, saved);
			doc.AppDoc = ActiveApplicationDocument;
			Track(doc);
			OpenTaskPane(doc);
			OnDocumentActivated(doc.Path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowAccountsDialog()
		{
			Accounts dlg = new Accounts(_accountManager);
			OnDialogOpening(dlg, false);
			dlg.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowManagePending()
		{
			ManagePending dlg = new ManagePending(_uploadManager, this);
			OnDialogOpening(dlg, false);
			dlg.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowAboutDialog()
		{
			AboutDialog dlg = new AboutDialog();
			OnDialogOpening(dlg, false);
			dlg.ShowDialog();
		}

		/// <summary>Conflicts: ConflictDialog, then merge, merge and review, update or overwrite.</summary>
		private void OnConflictDetected(object sender, ConflictDetectedEventArgs e)
		{
			Invoke(() => ResolveConflict((OpenDocument)sender, e));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResolveConflict(OpenDocument doc, ConflictDetectedEventArgs e)
		{
			ConflictDialog dlg = new ConflictDialog(e, doc.CanMerge);
			OnDialogOpening(dlg, false);
			if (dlg.ShowDialog() != true)
				return;
			ConflictAction action = dlg.Resolution;
			try
			{
				if (action == ConflictAction.Update)
					ReloadFromServer(doc);
				else if (action == ConflictAction.Overwrite)
					SaveDocument(doc, true);
				else
				{
					Provider provider = doc.Provider;
					Document baseline = doc.Document;
					string server = DownloadVersion(provider, doc.Conflict, doc.Conflict.Id, null, doc.Conflict.Version);
					doc.Merge(server, action == ConflictAction.MergeAndReview, true,
						() => DownloadVersion(provider, baseline, baseline.Id, baseline.VersionKey, baseline.Version));
				}
			}
			catch (Exception ex)
			{
				ShowError(ex, action == ConflictAction.Update ? Resources.Err_Updating_Conflicted_Document
					: action == ConflictAction.Overwrite ? Resources.Err_Overwriting_Document : Resources.Err_Merging_Document);
			}
		}

		/// <summary>
		/// Binds the task pane's application commands (005 Commands.ApplicationCommands) for every
		/// InfoPane: document link, location, and a version's open, compare and promote.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BindTaskPaneCommands()
		{
			if (_commandsBound)
				return;
			_commandsBound = true;
			Bind(UX.Commands.ApplicationCommands.OpenDocumentLink, e =>
				OpenUrl(((DocumentCommandArgs)e.Parameter).Document.Url), Resources.Err_Opening_Document_Link);
			Bind(UX.Commands.ApplicationCommands.OpenLocation, e =>
			{
				LocationCommandArgs args = (LocationCommandArgs)e.Parameter;
				ShowOpenDialog(new PersistentLocation { Account = args.Provider.Account.Id, Location = args.Location });
			}, Resources.Err_Opening_Location);
			Bind(UX.Commands.ApplicationCommands.OpenVersion, e =>
			{
				VersionCommandArgs args = (VersionCommandArgs)e.Parameter;
				Document document = args.Document ?? ActiveOpenDocument.Document;
				OpenFile(DownloadVersion(args.Provider, document, args.Version.Id, null, args.Version.Version), true);
			}, Resources.Err_Opening_Document_Version);
			Bind(UX.Commands.ApplicationCommands.CompareVersion, e =>
			{
				VersionCommandArgs args = (VersionCommandArgs)e.Parameter;
				OpenDocumentById(args.Document.Id).Compare(DownloadVersion(args.Provider, args.Document, args.Version.Id, null, args.Version.Version));
			}, Resources.Err_Comparing_Document_Version);
			Bind(UX.Commands.ApplicationCommands.PromoteVersionToCurrent, e =>
			{
				VersionCommandArgs args = (VersionCommandArgs)e.Parameter;
				args.Provider.PromoteVersionToCurrent(args.Version.Id);
				ReloadFromServer(OpenDocumentById(args.Document.Id));
			}, Resources.Err_Promoting_Document_Version);
		}

		private void Bind(RoutedCommand command, Action<ExecutedRoutedEventArgs> execute, string error)
		{
			CommandManager.RegisterClassCommandBinding(typeof(InfoPane), new CommandBinding(command,
				(sender, e) =>
				{
					try { execute(e); }
					catch (Exception ex) { ShowError(ex, error); }
				},
				CanExecuteCommand));
		}

		/// <summary>Compare runs only where the open document can compare.</summary>
		private void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = e.Parameter is ProviderCommandArgs && (e.Command != UX.Commands.ApplicationCommands.CompareVersion
				|| OpenDocumentById(((VersionCommandArgs)e.Parameter).Document.Id)?.CanCompare == true);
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
			InvalidateRibbon();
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
			OnDialogOpening(prompt, false);
			prompt.ShowDialog();
		}

		/// <summary>
		/// Office's own save of a server document: where no after-save event follows, one is
		/// emulated once the save is done, unless OpenDocument.Save made the save and uploads it.
		/// </summary>
		protected virtual void OnDocumentBeforeSave(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null && doc != _saving && !doc.IsIgnoreSave && !HasNativeAfterSaveEvent)
			{
				_afterSavePending.Add(doc);
				Invoke(() =>
				{
					if (_afterSavePending.Remove(doc) && doc.AppDoc != null && !doc.AppDoc.IsModified)
						OnDocumentAfterSave(path, true);
				}, DispatcherPriority.ApplicationIdle);
			}
		}

		/// <summary>
		/// A server document saved by Office is saved through OpenDocument.Save, which uploads it, once
		/// the save is done; a native after-save raised inside OpenDocument.Save is dropped by its AfterSave.
		/// </summary>
		protected virtual void OnDocumentAfterSave(string path, bool success)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null && success && doc != _saving && !doc.IsIgnoreSave)
			{
				_afterSavePending.Add(doc);
				Invoke(() =>
				{
					if (_afterSavePending.Remove(doc))
						SaveDocument(doc);
				}, DispatcherPriority.ApplicationIdle);
			}
		}

		protected virtual void OnDocumentClosed(string path)
		{
			OpenDocument doc = OpenDocumentFor(path);
			if (doc != null)
			{
				_documents.Remove(path);
				_afterSavePending.Remove(doc);
				doc.AfterSave -= OnAfterSave;
				doc.ConflictDetected -= OnConflictDetected;
				if (_active == doc)
					_active = null;
				doc.OnClosed(_fileManager);
				InvalidateRibbon();
			}
		}

		#endregion

		#region Uploads and IPC

		private void OnAfterSave(OpenDocument doc)
		{
			_afterSavePending.Remove(doc);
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
						doc.Document = e.Result;
					}
					else
						doc.SaveError = ErrorMessage.ForException(e.Error, Properties.Resources.Err_Saving_Active_Document);
					InvalidateRibbon();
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
