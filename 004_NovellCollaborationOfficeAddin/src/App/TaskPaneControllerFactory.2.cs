using System;
using Microsoft.Office.Core;

namespace Novell.Collaboration.OfficeAddin.App
{
	abstract partial class TaskPaneControllerFactory
	{
		/// <summary>ProgId of the pane's content control.</summary>
		public const string TASKPANE_PROGID = "Novell.Collaboration.OfficeAddin.TaskPaneHost";
		public const string TASKPANE_TITLE = "Vibe";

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
