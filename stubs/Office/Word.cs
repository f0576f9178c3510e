// Stand-in for Word's object model (Microsoft.Office.Interop.Word): the application, its
// documents and windows and the events the add-in handles. Opening reads an existing file,
// saving writes it, closing drops the document; each raises Word's events in Word's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>The stand-in writes the content unchanged whatever the format.</summary>
	public enum WdSaveFormat
	{
		/// <summary>
		/// Members take consecutive values from zero here, so from wdFormatRTF on their numbers
		/// differ from Word's; only the names match.
		/// </summary>
		wdFormatDocument, wdFormatTemplate, wdFormatText, wdFormatRTF, wdFormatHTML, wdFormatWebArchive,
		wdFormatXMLDocument, wdFormatXMLDocumentMacroEnabled, wdFormatXMLTemplate,
		wdFormatXMLTemplateMacroEnabled, wdFormatPDF, wdFormatXPS, wdFormatOpenDocumentText,
		wdFormatDocumentDefault = wdFormatXMLDocument
	}

	/// <summary>
	/// Each of these enums has one member here, while Word's define more, such as wdSaveChanges and
	/// wdPromptToSaveChanges in WdSaveOptions.
	/// </summary>
	public enum WdSaveOptions { wdDoNotSaveChanges }
	public enum WdCompareDestination { wdCompareDestinationNew }
	public enum WdGranularity { wdGranularityWordLevel }
	public enum WdMergeTarget { wdMergeTargetCurrent }

	public delegate void DocumentEventHandler(Document Doc);
	public delegate void DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
	public delegate void DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
	public delegate void WindowEventHandler(Document Doc, Window Wn);
	public delegate void ProtectedViewWindowEventHandler(ProtectedViewWindow PvWindow);

	public class Application
	{
		private Document _active;
		private int _untitled;

		public Application()
		{
			Documents = new Documents(this);
			CommandBars = new CommandBars();
			LanguageSettings = new LanguageSettings();
		}

		public string Name { get { return "Microsoft Word"; } }
		public string Caption { get { return "Word"; } }
		/// <summary>
		/// Fixed at 16.0 in this stub, whereas Word reports the version that is actually installed.
		/// </summary>
		public string Version { get { return "16.0"; } }
		public Documents Documents { get; private set; }
		public CommandBars CommandBars { get; private set; }
		public LanguageSettings LanguageSettings { get; private set; }

		/// <summary>The windows of the visible documents.</summary>
		public Windows Windows { get { return new Windows(Documents); } }

		/// <summary>Throws when no document is open.</summary>
		public Document ActiveDocument
		{
			get
			{
				if (_active == null)
					throw new COMException("This command is not available because no document is open.");
				return _active;
			}
		}

		public Window ActiveWindow { get { return ActiveDocument.ActiveWindow; } }

		public FileDialog get_FileDialog(MsoFileDialogType FileDialogType)
		{
			return FileDialogType == MsoFileDialogType.msoFileDialogSaveAs
				? new FileDialog("Word Document", "*.docx", "Word 97-2003 Document", "*.doc", "Plain Text", "*.txt", "Rich Text Format", "*.rtf")
				: new FileDialog("All Word Documents", "*.docx; *.docm; *.doc; *.txt; *.rtf", "All Files", "*.*");
		}

		/// <summary>
		/// Opens a new document listing the lines only in the original ("- ") and only in the
		/// revised document ("+ ").
		/// </summary>
		public Document CompareDocuments(Document OriginalDocument, Document RevisedDocument,
			WdCompareDestination Destination, WdGranularity Granularity, bool CompareFormatting,
			bool CompareCaseChanges, bool CompareWhitespace, bool CompareTables, bool CompareHeaders,
			bool CompareFootnotes, bool CompareTextboxes, bool CompareFields, bool CompareComments,
			bool CompareMoves, string RevisedAuthor, bool IgnoreAllComparisonWarnings)
		{
			// The destination, granularity and every comparison option are ignored here, whereas
			// Word applies them when it compares.
			Document result = new Document(this, "Compare Result " + ++_untitled,
				StandInContent.Compare(OriginalDocument.Content, RevisedDocument.Content), false, true);
			Documents.Add(result);
			Activate(result);
			return result;
		}

		public event DocumentEventHandler DocumentOpen;
		public event DocumentEventHandler NewDocument;
		public event DocumentBeforeCloseEventHandler DocumentBeforeClose;
		public event DocumentBeforeSaveEventHandler DocumentBeforeSave;
		public event WindowEventHandler WindowActivate;
		public event WindowEventHandler WindowDeactivate;
		public event ProtectedViewWindowEventHandler ProtectedViewWindowOpen;

		internal void RaiseOpen(Document doc)
		{
			StandInEvents.Raise(DocumentOpen, h => h(doc));
		}

		internal bool RaiseBeforeClose(Document doc)
		{
			bool cancel = false;
			StandInEvents.Raise(DocumentBeforeClose, h => h(doc, ref cancel));
			return !cancel;
		}

		internal bool RaiseBeforeSave(Document doc)
		{
			bool saveAsUI = false, cancel = false;
			StandInEvents.Raise(DocumentBeforeSave, h => h(doc, ref saveAsUI, ref cancel));
			return !cancel;
		}

		/// <summary>Deactivates the active window and activates the document's.</summary>
		internal void Activate(Document doc)
		{
			if (doc == _active)
				return;
			Document previous = _active;
			_active = doc;
			if (previous != null)
				StandInEvents.Raise(WindowDeactivate, h => h(previous, previous.ActiveWindow));
			if (doc != null)
				StandInEvents.Raise(WindowActivate, h => h(doc, doc.ActiveWindow));
		}

		/// <summary>The document is gone; the last visible one left becomes active.</summary>
		internal void Closed(Document doc)
		{
			if (doc == _active)
			{
				Document next = null;
				foreach (Document d in Documents)
					if (d.Visible)
						next = d;
				Activate(next);
			}
		}
	}

	public class Documents : IEnumerable
	{
		private readonly Application _app;
		private readonly List<Document> _docs = new List<Document>();

		internal Documents(Application app)
		{
			_app = app;
		}

		public int Count { get { return _docs.Count; } }

		/// <summary>
		/// Reads the file and raises DocumentOpen, then activates its window unless Visible is
		/// false. A file already open is activated and returned.
		/// </summary>
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
			ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
			ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
			ref object Format, ref object Encoding, ref object Visible, ref object OpenConflictDocument,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog)
		{
			string path = Path.GetFullPath((string)FileName);
			Document doc = _docs.Find(d => d.FullName == path);
			if (doc == null)
			{
				doc = new Document(_app, path, StandInContent.Read(path), ReadOnly is bool && (bool)ReadOnly, !(Visible is bool) || (bool)Visible);
				_docs.Add(doc);
				_app.RaiseOpen(doc);
			}
			if (doc.Visible)
				_app.Activate(doc);
			return doc;
		}

		internal void Add(Document doc)
		{
			_docs.Add(doc);
		}

		internal void Remove(Document doc)
		{
			_docs.Remove(doc);
		}

		public IEnumerator GetEnumerator()
		{
			return _docs.ToArray().GetEnumerator();
		}
	}

	public class Document
	{
		internal Document(Application app, string fullName, string content, bool readOnly, bool visible)
		{
			Application = app;
			FullName = fullName;
			Content = content;
			ReadOnly = readOnly;
			Visible = visible;
			Saved = true;
			ActiveWindow = new Window(this);
		}

		public Application Application { get; private set; }
		public string FullName { get; private set; }
		public string Name { get { return Path.GetFileName(FullName); } }
		internal bool ReadOnly { get; private set; }
		public bool Saved { get; set; }
		public Window ActiveWindow { get; private set; }
		internal bool Visible { get; private set; }
		internal string Content { get; private set; }

		/// <summary>Stand-in for the user typing: appends a line and marks the document changed.</summary>
		public void TypeText(string Text)
		{
			Content = Content.Length == 0 ? Text : Content + "\n" + Text;
			Saved = false;
		}

		/// <summary>Raises DocumentBeforeSave and, unless cancelled, writes the file.</summary>
		public void Save()
		{
			if (ReadOnly)
				throw new COMException("This document is read-only: " + Name);
			if (Application.RaiseBeforeSave(this))
			{
				StandInContent.Write(FullName, Content);
				Saved = true;
			}
		}

		/// <summary>Writes the content to FileName, which becomes the document's file.</summary>
		public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments,
			ref object Password, ref object AddToRecentFiles, ref object WritePassword,
			ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat,
			ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
			ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding,
			ref object AddBiDiMarks)
		{
			if (Application.RaiseBeforeSave(this))
			{
				string path = Path.GetFullPath((string)FileName);
				StandInContent.Write(path, Content);
				FullName = path;
				ReadOnly = false;
				Saved = true;
			}
		}

		/// <summary>Raises DocumentBeforeClose and, unless cancelled, drops the document unsaved.</summary>
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			// SaveChanges is not read here, whereas in Word wdSaveChanges saves first and
			// wdPromptToSaveChanges asks the user.
			if (Application.RaiseBeforeClose(this))
			{
				Application.Documents.Remove(this);
				Application.Closed(this);
			}
		}

		/// <summary>Adds the lines of that file this document lacks, as revisions.</summary>
		public void Merge(string FileName, ref object MergeTarget, ref object DetectFormatChanges,
			ref object UseFormattingFrom, ref object AddToRecentFiles)
		{
			Content = StandInContent.Merge(Content, StandInContent.Read(FileName));
			Saved = false;
		}

		/// <summary>
		/// Does nothing in this stub, whereas Word accepts every tracked change in the document.
		/// </summary>
		public void AcceptAllRevisions()
		{
		}
	}

	public class Window
	{
		internal Window(Document doc)
		{
			Document = doc;
		}

		public Document Document { get; private set; }
		public string Caption { get { return Document.Name; } }

		public void Activate()
		{
			Document.Application.Activate(Document);
		}
	}

	public class Windows : IEnumerable
	{
		private readonly List<Window> _windows = new List<Window>();

		internal Windows(Documents docs)
		{
			foreach (Document doc in docs)
				if (doc.Visible)
					_windows.Add(doc.ActiveWindow);
		}

		public int Count { get { return _windows.Count; } }

		public IEnumerator GetEnumerator()
		{
			return _windows.GetEnumerator();
		}
	}

	/// <summary>The stand-in opens no file in protected view.</summary>
	public class ProtectedViewWindow
	{
		public Document Document { get; private set; }
	}
}
