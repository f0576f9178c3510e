/*
 * Hosts an InfoPane named _info, logs the loading of its XAML, and forwards DialogOpening
 * subscriptions to that pane so the host can prepare InfoPane's edit dialogs before they are
 * shown.
 */
using System.Windows.Controls;
using System;
using System.Windows;
using Novell.Collaboration.UX.Commands;
using Novell.Collaboration.UX.ViewModel;
using System.Diagnostics;
using log4net;

namespace Novell.Collaboration.UX
{
    public partial class TaskPane : UserControl
    {
        /// <summary>
        /// One logger shared by all instances.
        /// </summary>
        protected static ILog _log = LogManager.GetLogger(typeof(TaskPane));

        public TaskPane()
        {
            try
            {
                _log.Debug("Initializing TaskPane");
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // A failure while loading the XAML is logged, then thrown again to the caller.
                _log.Error("Error initializing TaskPane", ex);
                throw ex;
            }
        }
        
        /// <summary>
        /// Relays the dialog opening event of the contained info pane.
        /// </summary>
        public event InfoPane.DialogOpeningHandler DialogOpening
        {
            add
            {
                // Handlers are attached directly to the inner pane's event, so it raises them
                // itself with no relay in between.
                _info.DialogOpening += value;
            }
            remove
            {
                _info.DialogOpening -= value;
            }
        }
    }
}
