/*
 * Connects a running Word application to the add-in's BaseOfficeApp model. The constructor
 * subscribes to Word's window and document events, and the handlers pass window activation,
 * document open, document close and plain saves to base-class handlers, keyed by the document's
 * full path. Properties expose Word's command bars, UI language, name, version and save formats,
 * and wrap the active document in a WordDocument. Files are opened through Documents.Open, and
 * windows or documents are found by comparing against a document's FullName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;

using Microsoft.Win32;

using MsWord = Microsoft.Office.Interop.Word;
using MsCore = Microsoft.Office.Core;

using Novell.Collaboration.Model;
using Novell.Collaboration.OfficeAddin.Properties;
using Novell.Collaboration.UX.Util;

using log4net;


namespace Novell.Collaboration.OfficeAddin.App
{
	internal class Word : BaseOfficeApp
	{
		protected MsWord.Application _word;
		
		#region Constructors
		public Word(MsWord.Application word) : base("Word")
		{
			_word = word;
			// Handlers are attached once here, and this class never detaches them; they are what
			// feeds the base class's per-path document handling.
			_word.WindowActivate += OnWindowActivate;
			_word.WindowDeactivate += OnWindowDeactivate;
			_word.DocumentBeforeClose += OnDocumentBeforeClose;
			_word.DocumentBeforeSave += OnDocumentBeforeSave;
			_word.DocumentOpen += OnDocumentOpen;
			_word.NewDocument += OnNewDocument;
			_word.ProtectedViewWindowOpen += OnDocumentOpenProtected;
		}
		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// Return the currently active managed document.
		/// </summary>
		public override OfficeDocument ActiveApplicationDocument
		{
			get
			{
				WordDocument mdoc = null;
			
				// Count is checked before ActiveDocument is read, so the property returns null
				// when Word has no documents open.
				if ((_word.Documents.Count > 0) && (_word.ActiveDocument != null))
				{
					// A new wrapper is built on every read, so two reads give two distinct
					// WordDocument objects for the same Word document.
					mdoc = new WordDocument(_word.ActiveDocument);
				}
				
				return mdoc;
			}
		}
		#endregion

		#region Overrides
		protected override void ActivateDocumentWindow(string path)
		{
			foreach (MsWord.Window window in _word.Windows)
			{
			   // Windows with no document are skipped, and the comparison is an ordinal,
			   // case-sensitive Equals, so the path must match FullName exactly. Only the first
			   // matching window is activated.
			   if ((window.Document != null) && 
			       (window.Document.FullName.Equals(path)))
			   {
			      window.Activate();
			      break;
			   }
			}
		}
		
		/// <summary>
		/// Get the filters that describe the supported file extensions from word.
		/// </summary>
		/// <param name="dtype">MsoFileDialogType [in] - Indicates if the dialog 
		/// represents a save or open dialog.</param>
		/// <returns>FileExtensionFilter[] - Word specific file extension filter.</returns>
		public override FileExtensionFilter[] GetExtensions(MsCore.MsoFileDialogType dtype)
		{
			// The filters come from Word's own file dialog of the requested type. For Save As, the
			// base-class FilterSupportedSaveExtensions narrows them.
			FileExtensionFilter[] extensions = OfficeFileFilter.Wrap(_word.get_FileDialog(dtype).Filters);
			if (dtype == MsCore.MsoFileDialogType.msoFileDialogSaveAs)
			{
				extensions = FilterSupportedSaveExtensions(extensions);
			}
			return extensions;
		}
		
		/// <summary>
		/// Open the file at the specified path.
		/// </summary>
		/// <param name="path">Path to the document that is to be opened.</param>
		/// <param name="isreadonly">Indicates whether the document is opened read
		/// only or read write.</param>
		/// <returns>OfficeDocument - Document object representing the opened file.</returns>
		protected override OfficeDocument OpenFile(string path, bool isreadonly)
		{
			MsWord.Document opendoc;
			// COM optional arguments must be passed by ref, and Type.Missing makes Word use its
			// default for each one. Only the file name and the read-only flag are set explicitly.
			object missing = System.Type.Missing;
			object filename = path;
			object readOnly = isreadonly; 
			opendoc = _word.Documents.Open(ref filename,
			                              ref missing , /*ConfirmConversions*/
			                              ref readOnly, 
			                              ref missing , /*AddToRecentFiles*/
			                              ref missing , /*PasswordDocument*/
			                              ref missing , /*PasswordTemplate*/
			                              ref missing , /*Revert*/
			                              ref missing , /*WritePasswordDocument*/
			                              ref missing , /*WritePasswordTemplate*/
			                              ref missing , /*Format*/
			                              ref missing , /*Encoding*/
			                              ref missing , /*Visible*/
			                              ref missing , /*OpenConflictDocument*/
			                              ref missing , /*OpenAndRepair*/
			                              ref missing , /*DocumentDirection*/
			                              ref missing); /*NoEncodingDialog*/

			return new WordDocument(opendoc);
		}
		#endregion
		
		#region Protected Methods
		protected MsWord.Document DocumentForFile(string path)
		{
			MsWord.Document doc = null;
			
			foreach (MsWord.Document wdoc in _word.Documents)
			{
				// Uses an exact string match on FullName. If no open document matches, the method
				// returns null.
				if (wdoc.FullName == path)
				{
					doc = wdoc;
					break;
				}
			}
			
			return doc;
		}
		#endregion

		#region Overrides
		public override bool CanCompare
		{
			get
			{
				return true;
			}
		}
		
		public override MsCore.CommandBars CommandBars
		{
			get
			{
				return _word.CommandBars;
			}
		}
		
		public override int LCID
		{
			get
			{
				return _word.LanguageSettings.get_LanguageID(MsCore.MsoAppLanguageID.msoLanguageIDUI);
			}
		}
		
		public override string Name
		{
			get
			{
				return _word.Name;
			}
		}
		
		public override IntPtr ActiveWindow
		{
			get
			{
				// The title is rebuilt to match Word's title bar. For example, a window caption
				// "Doc1" and an application caption "App" give "Doc1 - App". With no windows, only
				// the application caption is used.
				string title = _word.Windows.Count > 0 ?
					string.Format("{0} - {1}", _word.ActiveWindow.Caption, _word.Caption) :
					_word.Caption;
    			
				IntPtr h_window = Win32.FindWindow(WINDOW_CLASS, title);
				
    			// FindWindow returns zero when no top-level window has this class and title, and
    			// then the base class's handle is used instead.
    			return h_window == IntPtr.Zero ? base.ActiveWindow : h_window;
			}
		}
		
		/// <summary>
		/// Return the Word version specific Save Format values.
		/// </summary>
		/// <returns>Dictionary&lt;string, int&gt; - Word file save format values.</returns>
		public override Dictionary<string, int> SaveFormats
		{
			get
			{
				return WordDocument.SaveFormats;
			}
		}

		public override string Version
		{
			get
			{
				return _word.Version;
			}
		}

		#endregion
		
		/// <summary>
		/// The window class name of Word's top-level window, used with the built title to look up
		/// its handle.
		/// </summary>
		public static string WINDOW_CLASS =	"OpusApp";
		
		#region Event Handlers
		private void OnWindowActivate(MsWord.Document doc, MsWord.Window Wn)
		{
			DebugLog("OnWordWindowActivate: " + doc.Name);

			// Activation is passed to the base class by full path, not by the Document object.
			OnDocumentActivated(doc.FullName);
		}
		
		private void OnWindowDeactivate(MsWord.Document doc, MsWord.Window Wn)
		{
			DebugLog("OnWordWindowDeactivate: " + doc.Name);
		}

		private void OnDocumentBeforeClose(MsWord.Document doc, ref bool cancel)
		{
			DebugLog("OnWordDocumentBeforeClose: " + doc.Name);

			// cancel is passed by ref, so the base handler can stop Word from closing the
			// document.
			base.OnDocumentBeforeClose(doc.FullName, ref cancel);
		}
		
		private void OnDocumentBeforeSave(MsWord.Document doc, ref bool SaveAsUI, ref bool Cancel)
		{
			DebugLog("OnDocumentBeforeSave: " + doc.Name);

			// Only saves that skip the Save As dialog and were not already cancelled are
			// forwarded; Save As saves are only logged here.
			if (!SaveAsUI && !Cancel)
			{
				OnDocumentBeforeSave(doc.FullName);
			}
		}

		private void OnDocumentOpen(MsWord.Document doc)
		{
			DebugLog("OnWordDocumentOpen: " + doc.Name + ", " + doc.FullName);

			OnDocumentOpened(doc.FullName);
		}	

		private void OnNewDocument(MsWord.Document doc)
		{
			DebugLog("OnWordNewDocument: " + doc.Name);
		}

		private void OnDocumentOpenProtected(MsWord.ProtectedViewWindow ProtViewWindow)
		{
			// Documents opened in protected view are only logged and are not reported through
			// OnDocumentOpened.
			DebugLog("OnDocumentOpenProtected: " + ProtViewWindow.Document.FullName);
		}
		
		#endregion
	}
}
