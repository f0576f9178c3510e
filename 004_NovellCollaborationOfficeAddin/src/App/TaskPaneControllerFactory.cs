using System;
using Microsoft.Office.Core;
using System.Windows;
using Novell.Collaboration.UX;

namespace Novell.Collaboration.OfficeAddin.App
{
	abstract partial class TaskPaneControllerFactory
	{
		/// <summary>ProgId of the pane's content control.</summary>
		public const string TASKPANE_PROGID = "Novell.Collaboration.OfficeAddin.TaskPaneHost";
		public const string TASKPANE_TITLE = "Vibe";

		protected ICTPFactory _ctpfactory;
		protected TaskPaneSettings _settings;

		public abstract TaskPaneController CreateController(object dataContext);

		/// <summary>
		/// Subclasses decide whether controllers get their own pane or share one.
		/// </summary>
		public TaskPaneControllerFactory(ICTPFactory ctpfactory, TaskPaneSettings settings)
		{
			_ctpfactory = ctpfactory;
			_settings = settings;
		}

		public ICTPFactory TaskPaneFactory { get { return _ctpfactory; } }

		public event InfoPane.DialogOpeningHandler DialogOpening;

		private void FireDialogOpening(Window dlg, bool modeless)
		{
			if (DialogOpening != null)
				DialogOpening(dlg, modeless);
		}

		public event _CustomTaskPaneEvents_VisibleStateChangeEventHandler VisibilityChanged;

		private void FireVisibilityChanged(CustomTaskPane ctp)
		{
			if (VisibilityChanged != null)
				VisibilityChanged(ctp);
		}

		/// <summary>
		/// Creates a visible pane holding a TaskPaneHost bound to dataContext, at the saved width,
		/// and passes its visibility changes and dialogs on through this factory's events.
		/// </summary>
		protected CustomTaskPane CreateTaskPane(object dataContext)
		{
			CustomTaskPane ctp = _ctpfactory.CreateCTP(TASKPANE_PROGID, TASKPANE_TITLE, Type.Missing);
			if (_settings.Width > 0)
				ctp.Width = _settings.Width;
			ctp.VisibleStateChange += FireVisibilityChanged;

			TaskPaneHost host = (TaskPaneHost)ctp.ContentControl;
			host.TaskPane.DataContext = dataContext;
			host.TaskPane.DialogOpening += FireDialogOpening;

			ctp.Visible = true;
			return ctp;
		}
	}

}
