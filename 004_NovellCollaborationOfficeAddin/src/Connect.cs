using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.OfficeAddin.App;
using Novell.Collaboration.OfficeAddin.App.Mdi;
using Novell.Collaboration.OfficeAddin.App.Sdi;
using Novell.Collaboration.OfficeAddin.Properties;
using log4net;
using MsExcel = Microsoft.Office.Interop.Excel;
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using MsWord = Microsoft.Office.Interop.Word;

[assembly: InternalsVisibleTo("OfficeAddin.Tests")]

namespace Novell.Collaboration.OfficeAddin
{
	/// <summary>
	/// The add-in Office loads into Word, Excel or PowerPoint: starts and stops the add-in with the
	/// application, serves the ribbon and takes the task pane factory.
	/// </summary>
	[ComVisible(true)]
	[Guid("73730306-A497-41BE-9921-3801AA5071E2")]
	[ProgId("Novell.Collaboration.OfficeAddin.Connect")]
	public class Connect : IDTExtensibility2, IRibbonExtensibility, ICustomTaskPaneConsumer
	{
		protected static ILog _log = LogManager.GetLogger(typeof(Connect));

		/// <summary>
		/// The Office customUI XML namespace. Every element in a dynamic menu must be in it, or the
		/// ribbon rejects the markup.
		/// </summary>
		private static readonly XNamespace CustomUI = "http://schemas.microsoft.com/office/2006/01/customui";

		private BaseOfficeApp _app;
		private IRibbonUI _ribbon;
		private CommandBarInfo _commandBar;

		public Connect()
		{
		}

		/// <summary>The wrapper of the application the add-in was loaded into.</summary>
		internal BaseOfficeApp App { get { return _app; } }

		/// <summary>The add-in's command bar, built at startup.</summary>
		internal CommandBarInfo CommandBar { get { return _commandBar; } }

		/// <summary>The active server document, or null before the add-in starts.</summary>
		private OpenDocument ActiveDocument { get { return _app == null ? null : _app.ActiveOpenDocument; } }

		#region IDTExtensibility2

		/// <summary>Picks the wrapper for the application Office hands in and starts it.</summary>
		public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
		{
			// Each host is tested in turn. Any other application throws before _app is set, so no
			// command bar is built and _app stays null.
			if (Application is MsWord.Application)
				_app = new Word((MsWord.Application)Application);
			else if (Application is MsExcel.Application)
				_app = new App.Excel((MsExcel.Application)Application);
			else if (Application is MsPowerPoint.Application)
				_app = new App.PowerPoint((MsPowerPoint.Application)Application);
			else
				throw new ArgumentException("Unsupported application: " + Application);

			_log.Info("Starting in " + _app.Name + " " + _app.Version);
			_app.Start();
			// This is null if the ribbon has not loaded yet; Ribbon_Load then hands the ribbon
			// over when it arrives.
			_app.Ribbon = _ribbon;

			_commandBar = new CommandBarInfo();
			_commandBar.Build(_app.CommandBars);
			// Each command bar button and its ribbon counterpart call the same _app method, so
			// both entry points behave alike.
			Wire(_commandBar.Open, _app.Open);
			Wire(_commandBar.Save, _app.Save);
			Wire(_commandBar.SaveAs, _app.SaveAs);
			Wire(_commandBar.Dashboard, _app.ShowDashboard);
			Wire(_commandBar.ViewOnline, _app.ViewOnline);
			Wire(_commandBar.CopyLink, _app.CopyLink);
			Wire(_commandBar.Lock, _app.ToggleLock);
			Wire(_commandBar.Update, _app.Update);
			Wire(_commandBar.Accounts, _app.ShowAccounts);
			Wire(_commandBar.Help, _app.ShowHelp);
		}

		/// <summary>Each button's Click runs its command.</summary>
		private static void Wire(CommandBarButton button, Action command)
		{
			// The button and the cancel flag are ignored, so the click always runs the command and
			// Office's own handling is not cancelled.
			button.Click += (CommandBarButton ctrl, ref bool cancel) => command();
		}

		public void OnStartupComplete(ref Array custom)
		{
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnBeginShutdown(ref Array custom)
		{
			// _app is null if OnConnection threw or if OnDisconnection has already run.
			if (_app != null)
				_app.Shutdown();
		}

		public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
		{
			if (_app != null)
			{
				_app.Shutdown();
				// With _app cleared, ActiveDocument returns null, so ribbon state queries report
				// that no server document is active.
				_app = null;
			}
			// The bar stays between sessions until the user removes the add-in.
			if (_commandBar != null && RemoveMode == ext_DisconnectMode.ext_dm_UserClosed)
				_commandBar.Delete();
		}

		#endregion

		#region IRibbonExtensibility

		public string GetCustomUI(string RibbonID)
		{
			// The callback names in this XML must match the public method names below, because
			// Office binds them by name.
			return LangNeutral.Ribbon;
		}

		public void Ribbon_Load(IRibbonUI ribbon)
		{
			_ribbon = ribbon;
			if (_app != null)
				_app.Ribbon = ribbon;
		}

		/// <summary>A control's text is the Ribbon_ resource named after its id.</summary>
		public string GetLabel(IRibbonControl control)
		{
			// For example, control "Open" reads resource "Ribbon_Open". A missing resource yields
			// null.
			return Resources.ResourceManager.GetString("Ribbon_" + control.Id, Resources.Culture);
		}

		/// <summary>The Ribbon_*_Supertip or Ribbon_*_Description resource; Lock's tells who holds the lock.</summary>
		public string GetSupertip(IRibbonControl control)
		{
			OpenDocument doc = ActiveDocument;
			// The lock holder is checked first, so a locked document shows who holds the lock and
			// when it expires, even if the user also lacks lock rights.
			if (control.Id == "Lock" && doc != null && doc.LockedBy != null)
				return string.Format(Resources.Ribbon_Lock_Supertip_Locked_By, doc.LockedBy.Name, doc.Document.Lock.Expiration);
			if (control.Id == "Lock" && doc != null && !doc.CanLock)
				return Resources.Ribbon_Lock_Supertip_No_Rights;
			// The Supertip resource is used if present; otherwise the Description resource.
			string tip = Resources.ResourceManager.GetString("Ribbon_" + control.Id + "_Supertip", Resources.Culture)
				?? Resources.ResourceManager.GetString("Ribbon_" + control.Id + "_Description", Resources.Culture);
			// The {Application} placeholder becomes the active document's account type name, or
			// the host application's name when no server document is active.
			return tip == null ? null : tip.Replace("{Application}", doc != null ? doc.Provider.Account.Type.Name : _app.Name);
		}

		public stdole.IPictureDisp GetImage(IRibbonControl control)
		{
			// The Manage button's id differs from its image resource name, so it is mapped here;
			// every other id doubles as the image name.
			string name = control.Id == "Pending_Manage" ? "ManagePending" : control.Id;
			return Util.ImageConverter.Convert((System.Drawing.Image)LangNeutral.ResourceManager.GetObject(name, LangNeutral.Culture));
		}

		/// <summary>The document commands need a server document; Save As any document.</summary>
		public bool IsEnabled(IRibbonControl control)
		{
			OpenDocument doc = ActiveDocument;
			if (control.Id == "SaveAs")
				return _app != null && _app.ActiveApplicationDocument != null;
			// Without a server document, every command but Save As is disabled. With one, Lock
			// also needs CanLock: a read-only document enables Open and Save but not Lock.
			return doc != null && (control.Id != "Lock" || doc.CanLock);
		}

		public bool Lock_IsPressed(IRibbonControl control)
		{
			OpenDocument doc = ActiveDocument;
			return doc != null && doc.IsLocked;
		}

		public void Open_Click(IRibbonControl control) { _app.Open(); }
		public void Save_Click(IRibbonControl control) { _app.Save(); }
		public void SaveAs_Click(IRibbonControl control) { _app.SaveAs(); }
		public void Dashboard_Click(IRibbonControl control) { _app.ShowDashboard(); }
		public void ViewOnline_Click(IRibbonControl control) { _app.ViewOnline(); }
		public void CopyLink_Click(IRibbonControl control) { _app.CopyLink(); }
		public void Lock_Click(IRibbonControl control, bool pressed) { _app.ToggleLock(); }
		public void Update_Click(IRibbonControl control) { _app.Update(); }
		public void Accounts_Click(IRibbonControl control) { _app.ShowAccounts(); }
		public void HelpOnline_Click(IRibbonControl control) { _app.ShowHelp(); }
		public void HelpAbout_Click(IRibbonControl control) { _app.ShowAbout(); }
		public void PendingManage_Click(IRibbonControl control) { _app.ShowLocalCopies(); }
		public void Pending_Click(IRibbonControl control) { _app.OpenPending(control.Tag); }
		public void Recent_Click(IRibbonControl control) { _app.OpenRecent(control.Tag); }

		/// <summary>The recent documents, newest first, each reopened by its key.</summary>
		public string Recent_GetContent(IRibbonControl control)
		{
			XElement menu = new XElement(CustomUI + "menu");
			// Ids are numbered by the count of elements already added (Recent0, Recent1, and so
			// on), so each one is unique within the menu. Each document's key travels in the tag
			// to Recent_Click.
			foreach (RecentDocument doc in _app.RecentActivityManager.Documents)
				menu.Add(MenuButton("Recent" + menu.Elements().Count(), doc.Name, doc.Location, "Recent_Click", doc.Key));
			// An empty list gets a disabled placeholder button, so the menu never opens blank.
			if (!menu.HasElements)
				menu.Add(new XElement(CustomUI + "button", new XAttribute("id", "RecentEmpty"),
					new XAttribute("label", Resources.Ribbon_Recent_Empty), new XAttribute("enabled", "false")));
			return menu.ToString();
		}

		/// <summary>The local copies waiting for upload, then Manage Local Copies.</summary>
		public string Pending_GetContent(IRibbonControl control)
		{
			XElement menu = new XElement(CustomUI + "menu");
			// Numbering works as in the Recent menu. Each upload's key travels in the tag to
			// Pending_Click.
			foreach (PendingUpload upload in _app.UploadManager.Pending)
				menu.Add(MenuButton("Pending" + menu.Elements().Count(), upload.Document.Filename,
					string.Format(Resources.Ribbon_Pending_File_Description, upload.Document.Filename), "Pending_Click", upload.Key));
			// The separator and the Manage button are added even when nothing is pending.
			menu.Add(new XElement(CustomUI + "menuSeparator", new XAttribute("id", "PendingSeparator")));
			XElement manage = MenuButton("Pending_Manage", Resources.Ribbon_Pending_Manage, Resources.Ribbon_Pending_Manage_Description, "PendingManage_Click", null);
			// Only this button gets an image callback; GetImage maps its id to the ManagePending
			// resource.
			manage.Add(new XAttribute("getImage", "GetImage"));
			menu.Add(manage);
			return menu.ToString();
		}

		private static XElement MenuButton(string id, string label, string supertip, string onAction, string tag)
		{
			// A null supertip becomes empty, because XAttribute throws on a null value.
			XElement button = new XElement(CustomUI + "button", new XAttribute("id", id), new XAttribute("label", label),
				new XAttribute("supertip", supertip ?? ""), new XAttribute("onAction", onAction));
			// The tag is left out when null, as it is for the Manage button, which needs no key.
			if (tag != null)
				button.Add(new XAttribute("tag", tag));
			return button;
		}

		/// <summary>Whether the active server document's task pane is shown.</summary>
		public bool OpenVibe_IsPinned(IRibbonControl control)
		{
			OpenDocument doc = ActiveDocument;
			return doc != null && doc.TaskPane != null && doc.TaskPane.Visible;
		}

		public void OpenVibe_ToggleVisible(IRibbonControl control, bool pressed)
		{
			OpenDocument doc = ActiveDocument;
			// The ribbon's pressed state is applied straight to the pane. With no server document
			// or no pane, the toggle does nothing.
			if (doc != null && doc.TaskPane != null)
				doc.TaskPane.Visible = pressed;
		}

		#endregion

		#region ICustomTaskPaneConsumer

		/// <summary>Word gets a pane per document window; Excel and PowerPoint share one pane.</summary>
		public void CTPFactoryAvailable(ICTPFactory CTPFactoryInst)
		{
			TaskPaneSettings settings = new TaskPaneSettings(_app.AppName);
			// Word uses the per-window (Sdi) factory. Any other host shares one pane (Mdi). _app
			// must already be set, or the AppName read above fails.
			if (_app is Word)
				_app.TaskPaneFactory = new SdiTaskPaneControllerFactory(CTPFactoryInst, settings);
			else
				_app.TaskPaneFactory = new MdiTaskPaneControllerFactory(CTPFactoryInst, settings);
		}

		#endregion
	}
}
