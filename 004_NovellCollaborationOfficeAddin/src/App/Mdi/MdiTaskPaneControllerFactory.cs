/*
 * Gives every controller the same task pane, created on the first request with no data context.
 * The dataContext argument is not used here, because each controller's Activate supplies it.
 */
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Windows;
using log4net;
using Novell.Collaboration.UX;

namespace Novell.Collaboration.OfficeAddin.App.Mdi
{
	class MdiTaskPaneControllerFactory : TaskPaneControllerFactory
	{
		private CustomTaskPane _shared = null;

		public MdiTaskPaneControllerFactory(ICTPFactory ctpfactory, TaskPaneSettings settings)
			: base(ctpfactory, settings)
		{
		}

		protected CustomTaskPane SharedTaskPane
		{
			get
			{
				if (_shared == null)
				{
					_shared = CreateTaskPane(null);
				}

				return _shared;
			}
		}

		public override TaskPaneController CreateController(object dataContext)
		{
			return new MdiTaskPaneController(SharedTaskPane, _settings);
		}
	}
}
