/*
 * Adapts a running PowerPoint application to the shared add-in base class. Its constructor
 * subscribes to presentation and window events, and the handlers log each event and pass the
 * presentation's FullName to the base notifications. Activation is reported from the
 * window-activate event. Closing is reported through two events: PresentationBeforeClose runs the
 * base before-close check with a cancel flag, and PresentationClose runs that check again and then
 * reports the document closed. For the active window handle, the code rebuilds the expected frame
 * caption and window class from the PowerPoint version and searches for them with
 * Win32.FindWindow.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
    internal class PowerPoint : BaseOfficeApp
    {
        /// <summary>
        /// The PowerPoint application given at construction; every member reads from it, and it
        /// raises all the events subscribed below.
        /// </summary>
        private MsPowerPoint.Application _powerpoint;

        public PowerPoint(MsPowerPoint.Application powerpoint) : base("PowerPoint")
        {
            _powerpoint = powerpoint;
            _powerpoint.WindowDeactivate += OnWindowDeactivate;
            _powerpoint.WindowActivate += OnWindowActivate;
            _powerpoint.PresentationOpen += OnPresentationOpen;
            _powerpoint.AfterPresentationOpen += OnAfterPresentationOpen;
            _powerpoint.PresentationBeforeClose += OnPresentationBeforeClose;
            _powerpoint.PresentationBeforeSave += OnPresentationBeforeSave;
            _powerpoint.PresentationClose += OnPresentationClose;
            _powerpoint.NewPresentation += OnNewPresentation;
            _powerpoint.ProtectedViewWindowOpen += OnPresentationOpenProtected;
        }

        public override OfficeDocument ActiveApplicationDocument
        {
            get
            {
                PowerPointDocument appdoc = null;
                // Null is returned when no presentation is open or none is active.
                if (_powerpoint.Presentations.Count > 0 && _powerpoint.ActivePresentation != null)
                    appdoc = new PowerPointDocument(_powerpoint.ActivePresentation);
                return appdoc;
            }
        }

        protected override void ActivateDocumentWindow(string path)
        {
            //attempt to activate the document
            foreach(MsPowerPoint.DocumentWindow w in _powerpoint.Windows)
            {
                // A window may have no presentation, so the null check comes before FullName is
                // read; the comparison is ordinal and case-sensitive, and only the first matching
                // window is activated.
                if (w.Presentation != null && w.Presentation.FullName.Equals(path))
                {
                    w.Activate();
                    break;
                }
            }
        }

        public override FileExtensionFilter[] GetExtensions(MsoFileDialogType dtype)
        {
            // The filters come from PowerPoint's own file dialog of the requested type; Save As
            // lists are then narrowed by the base class.
            FileExtensionFilter[] extensions = OfficeFileFilter.Wrap(_powerpoint.get_FileDialog(dtype).Filters);
            //now that we've qualified newer formats, we should filter out
            //any relevant older format extensions for SaveAs dialogs.
            if (dtype == MsoFileDialogType.msoFileDialogSaveAs)
                extensions = FilterSupportedSaveExtensions(extensions);
            return extensions;
        }

        protected override OfficeDocument OpenFile(string path, bool isreadonly)
        {
            // The positional arguments are ReadOnly, Untitled set to false so the title comes from
            // the file name, and WithWindow set to true so the presentation opens in a visible
            // window.
            MsPowerPoint.Presentation pres = _powerpoint.Presentations.Open(path, isreadonly ? MsoTriState.msoTrue : MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
            return new PowerPointDocument(pres);
        }

        protected string WindowClass
        {
            get
            {
                // The major version picks the frame class name: 11 gives "PP11FrameClass", 12
                // gives "PP12FrameClass", and any other value, lower ones included, gives
                // "PPTFrameClass".
                int major = GetMajorVersion(_powerpoint.Version);
                switch (major)
                {
                    case 11:
                    case 12:
                        return String.Format("PP{0}FrameClass", major);
                    default:
                        return "PPTFrameClass";  //This is the default for >= Office2010.
                }
            }
        }
        public override IntPtr ActiveWindow
        {
            get
            {
                //There doesn't seem to be a way to get the specific presentation HWND.
                //We can find the main powerpoint window, but that's not specific enough
                //to the presentation window.  We will, however, search for the correct
                //presentation window by title search.
                string title = _powerpoint.Windows.Count > 0
                    ? String.Format("{0} - {1}", _powerpoint.ActiveWindow.Caption, _powerpoint.Caption)
                    : _powerpoint.Caption;
                // FindWindow needs an exact match on both class and title. For example, a window
                // caption "Deck.pptx" and an application caption "PowerPoint" produce the title
                // "Deck.pptx - PowerPoint". Any mismatch returns zero and falls back to the base
                // class lookup.
                IntPtr hwnd = Win32.FindWindow(WindowClass, title);
                return hwnd == IntPtr.Zero ? base.ActiveWindow : hwnd;
            }
        }

        public override CommandBars CommandBars
        {
            get { return _powerpoint.CommandBars; }
        }

        public override int LCID
        {
            get { return _powerpoint.LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI); }
        }
        public override string Name
        {
            get { return _powerpoint.Name; }
        }
        public override Dictionary<string, int> SaveFormats
        {
            get { return PowerPointDocument.SaveFormats; }
        }
        public override string Version
        {
            get { return _powerpoint.Version; }
        }

        /***********************************
         * Event handlers
         ***********************************/
        private void OnWindowDeactivate(MsPowerPoint.Presentation pres, MsPowerPoint.DocumentWindow Wn)
        {
            DebugLog("OnWindowDeactivate: " + pres.Name);
        }
        private void OnWindowActivate(MsPowerPoint.Presentation pres, MsPowerPoint.DocumentWindow Wn)
        {
            DebugLog("OnWindowActivate: " + pres.Name);
            // Activation is forwarded from the window event here, so switching between windows of
            // the same presentation reports it again.
            OnDocumentActivated(pres.FullName);
        }
        private void OnPresentationOpen(MsPowerPoint.Presentation pres)
        {
            DebugLog("OnPresenationOpen: " + pres.Name);
            // The opened notification comes from PresentationOpen; AfterPresentationOpen only
            // logs, so each open is forwarded once by this handler.
            OnDocumentOpened(pres.FullName);
        }
        private void OnAfterPresentationOpen(MsPowerPoint.Presentation pres)
        {
            DebugLog("OnOpenPresentation: " + pres.Name);
        }
        private void OnPresentationBeforeClose(MsPowerPoint.Presentation pres, ref Boolean cancel)
        {
            DebugLog("PowerPoint.OnPresentationClose: " + pres.Name);
            // Cancel is passed by reference so the base logic can veto the close before PowerPoint
            // proceeds.
            OnDocumentBeforeClose(pres.FullName, ref cancel);
        }

        private void OnPresentationBeforeSave(MsPowerPoint.Presentation pres, ref Boolean Cancel)
        {
            DebugLog("OnDocumentBeforeSave: " + pres.Name);
            // This event has no Save As flag, so only cancellation by an earlier handler stops the
            // forward.
            if (!Cancel)
                OnDocumentBeforeSave(pres.FullName);
        }
        // NB: This event is not very reliable.  If it is called more than once
        // with the same path, we will display the same message more than once for
        // the same event.
        private void OnPresentationClose(MsPowerPoint.Presentation pres)
        {
            // PresentationClose offers no cancel argument, so a local flag starting at false
            // collects the base before-close result.
            Boolean cancel = false;
            OnDocumentBeforeClose(pres.FullName, ref cancel);
            // The closed notification is sent only when that logic left cancel false; a cancelled
            // close keeps the document.
            if (!cancel)
                OnDocumentClosed(pres.FullName);
        }
        private void OnNewPresentation(MsPowerPoint.Presentation pres)
        {
            DebugLog("OnNewPresentation");
        }

        private void OnPresentationOpenProtected(MsPowerPoint.ProtectedViewWindow ProtViewWindow)
        {
            // Protected-view opens are only logged and are not reported as document opens.
            DebugLog("OnPresentationOpenProtected: " + ProtViewWindow.Presentation.FullName);
        }
    }
}
