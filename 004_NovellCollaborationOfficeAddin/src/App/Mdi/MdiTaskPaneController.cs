/*
 * Controls one task pane for a window and remembers whether the user wants it shown. Visible and
 * OnVisibilityChanged keep _visible current. Activate rebinds the pane's content to a new data
 * context and applies that choice again, while Close saves the pane's settings and hides it.
 */
using System.Windows.Forms;
using System.Windows;
using Microsoft.Office.Core;
using System.Windows.Interop;
using System;
using System.Windows.Controls;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.OfficeAddin.App.Mdi
{
	class MdiTaskPaneController : TaskPaneController
	{
		protected CustomTaskPane _ctp;
		protected TaskPaneSettings _settings;
		protected bool _visible = true;

		public MdiTaskPaneController(CustomTaskPane ctp, TaskPaneSettings settings)
		{
			_ctp = ctp;
			_settings = settings;
		}

		public CustomTaskPane TaskPane { get { return _ctp; } }

		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
				_ctp.Visible = _visible;
			}
		}

		public void Activate(object dataContext)
		{
			TaskPaneHost host = (TaskPaneHost)_ctp.ContentControl;
			host.TaskPane.DataContext = dataContext;
			_ctp.Visible = _visible;
		}


		public void Deactivate(TaskPaneController activated)
		{
			// The pane is hidden only when no other controller takes over; switching to another
			// controller leaves it shown.
			if (activated == null)
			{
				_ctp.Visible = false;
			}
		}

		public void Close()
		{
			try
			{
				_settings.Save(_ctp);
			}
			catch (Exception)
			{
			}
			_ctp.Visible = false;
		}

		public void OnVisibilityChanged(bool visible)
		{
			_visible = visible;
		}
	}
}
