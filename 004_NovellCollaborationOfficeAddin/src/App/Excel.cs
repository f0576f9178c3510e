/*
 * Adapts a running Excel application to the shared add-in base class. The constructor subscribes
 * to Excel's workbook and window events, and the handlers log each one and pass the workbook's
 * full path to the base class's notifications for open, activate, before-close, before-save and
 * after-save. The overridden members answer the base class's questions about the active workbook,
 * window handle, command bars, language, version and file-dialog extensions by reading the Excel
 * object model directly. Workbooks are identified throughout by their FullName string, so a path
 * handed back from the base must equal FullName exactly for lookups such as WorkbookForPath to
 * find it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using MsExcel = Microsoft.Office.Interop.Excel;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
    internal class Excel : BaseOfficeApp
    {
        /// <summary>
        /// The Excel application given at construction; every member reads from it, and it raises
        /// all the events subscribed below.
        /// </summary>
        private MsExcel.Application _excel;

        public Excel(MsExcel.Application excel) : base("Excel")
        {
            _excel = excel;
            // Each subscription routes a native Excel event to a private handler below; the
            // deactivate, window-activate and new-workbook handlers only log.
            _excel.WorkbookOpen += OnWorkbookOpen;
            _excel.WorkbookBeforeClose += OnWorkbookBeforeClose;
            _excel.WorkbookDeactivate += OnWorkbookDeactivate;
            _excel.WorkbookActivate += OnWorkbookActivate;
            _excel.WindowDeactivate += OnWindowDeactivate;
            _excel.WindowActivate += OnWindowActivate;
            _excel.NewWorkbook += OnNewWorkbook;
            _excel.WorkbookBeforeSave += OnWorkbookBeforeSave;
            _excel.WorkbookAfterSave += OnWorkbookAfterSave;
            _excel.ProtectedViewWindowOpen += OnWorkbookOpenProtected;
        }

        /// <summary>
        /// Scans the open workbooks in order and compares FullName with ordinal, case-sensitive
        /// equality, so a path that differs only in letter case yields null, as does a path with no
        /// open workbook.
        /// </summary>
        protected MsExcel.Workbook WorkbookForPath(string path)
        {
            MsExcel.Workbook wb = null;
            foreach (MsExcel.Workbook w in _excel.Workbooks)
            {
                if (w.FullName == path)
                {
                    wb = w;
                    break;
                }
            }
            return wb;
        }

        public override OfficeDocument ActiveApplicationDocument
        {
            get
            {
                // Returns null instead of throwing when no workbook is open or none is active, so
                // callers must handle a null document.
                ExcelDocument appdoc = null;
                if (_excel.Workbooks.Count > 0 && _excel.ActiveWorkbook != null)
                    appdoc = new ExcelDocument(_excel.ActiveWorkbook);
                return appdoc;
            }
        }

        protected override void ActivateDocumentWindow(string path)
        {
            // A path with no matching open workbook is ignored without error.
            MsExcel.Workbook workbook = WorkbookForPath(path);
            //activate the window
            if (workbook != null)
            {
                workbook.Activate();
            }
        }

        public override FileExtensionFilter[] GetExtensions(MsoFileDialogType dtype)
        {
            // The filters come from Excel's own file dialog of the requested type, so the list
            // follows what the running Excel offers.
            FileExtensionFilter[] extensions = OfficeFileFilter.Wrap(_excel.get_FileDialog(dtype).Filters);
            //now that we've qualified newer formats, we should filter out
            //any relevant older format extensions for SaveAs dialogs.
            if (dtype == MsoFileDialogType.msoFileDialogSaveAs)
                extensions = FilterSupportedSaveExtensions(extensions);
            return extensions;
        }

        protected override OfficeDocument OpenFile(string path, bool isreadonly)
        {
            // Only the third argument, ReadOnly, is supplied; Type.Missing leaves every other
            // optional Workbooks.Open parameter at Excel's default.
            MsExcel.Workbook wb = _excel.Workbooks.Open(path, Type.Missing, isreadonly, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            return new ExcelDocument(wb);
        }

        public override IntPtr ActiveWindow
        {
            get
            {
                // Excel exposes its main window handle as Hwnd; a zero handle falls back to the
                // base class's window lookup.
                IntPtr hwnd = (IntPtr)_excel.Hwnd;
                return hwnd == IntPtr.Zero ? base.ActiveWindow : hwnd;
            }
        }
        public override CommandBars CommandBars
        {
            get { return _excel.CommandBars; }
        }

        public override bool HasNativeAfterSaveEvent
        {
            // Reports native after-save support for Office 2010 or newer, which matches the
            // WorkbookAfterSave subscription, and otherwise defers to the base class.
            get { return IsOffice2010OrNewer || base.HasNativeAfterSaveEvent; }
        }

        public override string Name
        {
            get { return _excel.Name; }
        }
        public override int LCID
        {
            // Returns the language ID of the Office user interface, not the editing language.
            get { return _excel.LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI); }
        }
        public override Dictionary<string, int> SaveFormats
        {
            get { return ExcelDocument.SaveFormats; }
        }
        public override string Version
        {
            get { return _excel.Version; }
        }
        /***********************************
         * Event handlers
         ***********************************/

        private void OnWorkbookOpen(MsExcel.Workbook wb)
        {
            DebugLog("OnExcelWorkbookOpen: " + wb.Name);
            OnDocumentOpened(wb.FullName);
        }
        private void OnWorkbookBeforeClose(MsExcel.Workbook wb, ref Boolean cancel)
        {
            DebugLog("OnWorkbookBeforeClose: " + wb.Name);
            OnDocumentBeforeClose(wb.FullName, ref cancel);
        }

        private void OnWorkbookDeactivate(MsExcel.Workbook wb)
        {
            DebugLog("OnExcelWorkbookDeactivate: " + wb.Name);
        }
        private void OnWorkbookActivate(MsExcel.Workbook wb)
        {
            DebugLog("OnExcelWorkbookActivate: " + wb.Name);
            OnDocumentActivated(wb.FullName);
        }

        private void OnWindowDeactivate(MsExcel.Workbook wb, MsExcel.Window Wn)
        {
            DebugLog("OnExcelWindowDeactivate: " + wb.Name);
        }
        private void OnWindowActivate(MsExcel.Workbook wb, MsExcel.Window Wn)
        {
            DebugLog("OnExcelWindowActivate");
        }

        private void OnNewWorkbook(MsExcel.Workbook wb)
        {
            DebugLog("OnExcelNewWorkbook");
        }
        private void OnWorkbookBeforeSave(MsExcel.Workbook wb, Boolean SaveAsUI, ref Boolean Cancel)
        {
            DebugLog("OnDocumentBeforeSave: " + wb.Name);
            // Saves that show the Save As dialog, or that an earlier handler has already
            // cancelled, are not forwarded, so the base before-save logic runs only for a plain
            // save to the existing path.
            if (!SaveAsUI && !Cancel)
                OnDocumentBeforeSave(wb.FullName);
        }
        private void OnWorkbookAfterSave(MsExcel.Workbook wb, bool success)
        {
            DebugLog("OnWorkbookAfterSave: " + wb.Name + ", Success: " + success);
            // Both successful and failed saves are forwarded; the flag lets the base tell them
            // apart.
            OnDocumentAfterSave(wb.FullName, success);
        }
        private void OnWorkbookOpenProtected(MsExcel.ProtectedViewWindow ProtViewWindow)
        {
            // Protected-view opens are only logged and are not reported as document opens.
            DebugLog("OnWorkbookOpenProtected: " + ProtViewWindow.Workbook.FullName);
        }
    }
}
