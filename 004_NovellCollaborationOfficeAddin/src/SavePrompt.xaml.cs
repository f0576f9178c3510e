/*
 * A WPF prompt for an open collaboration document. The user either saves, which starts an upload
 * through OpenDocument.Save and waits for it, or discards, which clears the document's modified
 * state and closes the prompt. The prompt listens to the shared UploadManager's start and
 * completion events and keeps only those whose document id matches the one captured at
 * construction. Matching events are queued onto the window's dispatcher, where completion ends the
 * dialog with DialogResult true. Handlers are detached on Don't Save and again when the window
 * closes, so the manager no longer calls into a closed window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Interop;
using Novell.Collaboration.OfficeAddin.App;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.OfficeAddin
{
    public partial class SavePrompt : Window
    {
        /// <summary>
        /// A read-only dependency property: markup can bind to IsSaving, but only code holding this
        /// key, here the private setter, can change it.
        /// </summary>
        public static readonly DependencyPropertyKey IsSavingProperty = DependencyProperty.RegisterReadOnly("IsSaving", typeof(bool), typeof(SavePrompt), new PropertyMetadata());

        #region Members

        internal OpenDocument _doc;
        protected UploadManager _mgr;
        /// <summary>
        /// The id is copied once, so upload events can be matched by a plain string comparison.
        /// </summary>
        protected string _docId;
        /// <summary>
        /// The delegate instances are kept so the same ones can be unsubscribed later.
        /// </summary>
        protected UploadManager.UploadEventHandler _evtUploadStarted;
        protected UploadManager.UploadEventHandler _evtUploadComplete;

        #endregion

        #region Initialization Methods

        /******************************
         * Initialization routines
         ******************************/
        internal SavePrompt(OpenDocument doc, UploadManager mgr)
        {
            _doc = doc;
            _docId = doc.Id;
            _mgr = mgr;
            _evtUploadStarted = new UploadManager.UploadEventHandler(OnUploadStarted);
            _evtUploadComplete = new UploadManager.UploadEventHandler(OnUploadComplete);
            _mgr.UploadStarted += _evtUploadStarted;
            _mgr.UploadComplete += _evtUploadComplete;
            // DataContext is set to the window itself before InitializeComponent, so bindings in
            // markup resolve against these properties.
            DataContext = this;

            InitializeComponent();
        }
        private void DetachEvents()
        {
            // Each handler is set to null after removal, so a second DetachEvents call, for
            // example from OnClosed after Don't Save, does nothing.
            if (_evtUploadStarted != null)
            {
                _mgr.UploadStarted -= _evtUploadStarted;
                _evtUploadStarted = null;
            }
            if (_evtUploadComplete != null)
            {
                _mgr.UploadComplete -= _evtUploadComplete;
                _evtUploadComplete = null;
            }
        }
        #endregion

        #region Properites

        public ImageSource MessageIcon
        {
            get
            {
                var icon = System.Drawing.SystemIcons.Warning;
                // A new BitmapSource is built from the system warning icon on every read.
                return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
        }

        public string Filename
        {
            get { return _doc.Document.Filename; }
        }

        public bool IsSaving
        {
            get { return (bool)GetValue(IsSavingProperty.DependencyProperty); }
            private set { SetValue(IsSavingProperty, value); }
        }
        #endregion

        #region Event Handlers

        // Make sure the upload events are detached when the window is closed
        protected override void OnClosed(EventArgs e)
        {
            DetachEvents();
            base.OnClosed(e);
        }

        private void OnUploadStarted(UploadEventArgs e)
        {
            // Events for other documents are ignored; matching ones are queued with BeginInvoke on
            // the window's dispatcher thread, so the caller is not blocked.
            if (_docId == e.Document.Id)
            {
                this.Dispatcher.BeginInvoke(new Action<UploadEventArgs>(OnUploadStartedUI), e);
            }
        }
        private void OnUploadStartedUI(UploadEventArgs e)
        {
        }
        private void OnUploadComplete(UploadEventArgs e)
        {
            if (_docId == e.Document.Id)
            {
                this.Dispatcher.BeginInvoke(new Action<UploadEventArgs>(OnUploadCompleteUI), e);
            }
        }
        private void OnUploadCompleteUI(UploadEventArgs e)
        {
            // The matching upload finishing clears the busy flag and closes the dialog with a true
            // result.
            IsSaving = false;
            DialogResult = true;
        }
        private void OnSave(object sender, RoutedEventArgs e)
        {
            // Starts the save and marks the prompt busy; the dialog stays open until the matching
            // upload-complete event arrives.
            _doc.Save(false);
            IsSaving = true;
        }

        private void OnDontSave(object sender, RoutedEventArgs e)
        {
            // Handlers are removed before DialogResult closes the window, so a later upload event
            // for this document cannot reach the closing dialog.
            DetachEvents();
            _doc.ClearModified();
            // Both buttons end with DialogResult true, so the caller cannot tell save from discard
            // by the result alone.
            DialogResult = true;
        }
        #endregion
    }
}
