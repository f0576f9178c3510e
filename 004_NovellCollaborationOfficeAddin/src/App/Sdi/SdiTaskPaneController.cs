/*
 * Controls one custom task pane that it receives already created and later deletes. Visible passes
 * straight through to the pane, while Activate, Deactivate and OnVisibilityChanged do nothing.
 * Close first stores the pane's width through the settings object and swallows any exception from
 * that save, so the pane is deleted regardless.
 */
using System;
using Microsoft.Office.Core;

namespace Novell.Collaboration.OfficeAddin.App.Sdi
{
	class SdiTaskPaneController : TaskPaneController
	{
		#region Constructors

		public SdiTaskPaneController(CustomTaskPane ctp, TaskPaneSettings settings)
		{
			_ctp = ctp;
            _settings = settings;
		}

		#endregion Constructors

        #region TaskPaneController Members

        public CustomTaskPane TaskPane
        {
            get { return _ctp; }
        }

        public bool Visible
        {
            get { return _ctp.Visible; }
            set { _ctp.Visible = value; }
        }

        public void Activate(object dataContext)
        {
        }

        public void Deactivate(TaskPaneController activated)
        {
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

			_ctp.Delete();
		}

		public void OnVisibilityChanged(bool visible)
		{
		}

		#endregion TaskPaneController Members

        #region Protected Members

        /// <summary>
        /// Both are set once in the constructor and never checked for null. Close dereferences
        /// both, so after Close the pane must not be used.
        /// </summary>
        protected CustomTaskPane _ctp;
        protected TaskPaneSettings _settings;

        #endregion Protected Members
    }
}
