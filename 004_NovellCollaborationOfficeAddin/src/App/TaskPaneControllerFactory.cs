using Microsoft.Office.Core;
using System.Windows;
using Novell.Collaboration.UX;

namespace Novell.Collaboration.OfficeAddin.App
{
	abstract partial class TaskPaneControllerFactory
	{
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
	}

}
