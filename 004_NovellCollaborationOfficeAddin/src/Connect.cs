using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Extensibility;
using Microsoft.Office.Core;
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

		private BaseOfficeApp _app;
		private IRibbonUI _ribbon;

		public Connect()
		{
		}

		/// <summary>The wrapper of the application the add-in was loaded into.</summary>
		internal BaseOfficeApp App { get { return _app; } }

		#region IDTExtensibility2

		/// <summary>Picks the wrapper for the application Office hands in and starts it.</summary>
		public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
		{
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
		}

		public void OnStartupComplete(ref Array custom)
		{
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnBeginShutdown(ref Array custom)
		{
			if (_app != null)
				_app.Shutdown();
		}

		public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
		{
			if (_app != null)
			{
				_app.Shutdown();
				_app = null;
			}
		}

		#endregion

		#region IRibbonExtensibility

		public string GetCustomUI(string RibbonID)
		{
			return LangNeutral.Ribbon;
		}

		public void Ribbon_Load(IRibbonUI ribbon)
		{
			_ribbon = ribbon;
		}

		/// <summary>Whether the active server document's task pane is shown.</summary>
		public bool OpenVibe_IsPinned(IRibbonControl control)
		{
			OpenDocument doc = _app == null ? null : _app.ActiveOpenDocument;
			return doc != null && doc.TaskPane != null && doc.TaskPane.Visible;
		}

		public void OpenVibe_ToggleVisible(IRibbonControl control, bool pressed)
		{
			OpenDocument doc = _app == null ? null : _app.ActiveOpenDocument;
			if (doc != null && doc.TaskPane != null)
				doc.TaskPane.Visible = pressed;
		}

		#endregion

		#region ICustomTaskPaneConsumer

		/// <summary>Word gets a pane per document window; Excel and PowerPoint share one pane.</summary>
		public void CTPFactoryAvailable(ICTPFactory CTPFactoryInst)
		{
			TaskPaneSettings settings = new TaskPaneSettings(_app.AppName);
			if (_app is Word)
				_app.TaskPaneFactory = new SdiTaskPaneControllerFactory(CTPFactoryInst, settings);
			else
				_app.TaskPaneFactory = new MdiTaskPaneControllerFactory(CTPFactoryInst, settings);
		}

		#endregion
	}
}
