// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): the application, its
// workbooks and windows and the events the add-in handles. Opening reads an existing file,
// saving writes it and raises the before- and after-save events, closing drops the workbook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>The stand-in writes the content unchanged whatever the format.</summary>
	public enum XlFileFormat
	{
		xlCSV, xlSYLK, xlDIF, xlTemplate, xlAddIn, xlTextPrinter, xlHtml, xlWebArchive, xlExcel12,
		xlOpenXMLWorkbook, xlOpenXMLWorkbookMacroEnabled, xlOpenXMLTemplateMacroEnabled,
		xlOpenXMLTemplate, xlOpenXMLAddIn, xlExcel8, xlOpenDocumentSpreadsheet, xlCurrentPlatformText
	}

	public enum XlSaveAction { xlDoNotSaveChanges }
	public enum XlSaveAsAccessMode { xlNoChange }

	public delegate void WorkbookEventHandler(Workbook Wb);
	public delegate void WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
	public delegate void WorkbookBeforeSaveEventHandler(Workbook Wb, bool SaveAsUI, ref bool Cancel);
	public delegate void WorkbookAfterSaveEventHandler(Workbook Wb, bool Success);
	public delegate void WindowEventHandler(Workbook Wb, Window Wn);
	public delegate void ProtectedViewWindowEventHandler(ProtectedViewWindow Pvw);

	public class Application
	{
		private Workbook _active;

		public Application()
		{
			Workbooks = new Workbooks(this);
			CommandBars = new CommandBars();
			LanguageSettings = new LanguageSettings();
		}

		public string Name { get { return "Microsoft Excel"; } }
		/// <summary>
		/// Always "16.0" in this stub, whereas Excel reports the version that is installed.
		/// </summary>
		public string Version { get { return "16.0"; } }
		/// <summary>The stand-in has no window of its own.</summary>
		public int Hwnd { get { return 0; } }
		public Workbooks Workbooks { get; private set; }
		public Workbook ActiveWorkbook { get { return _active; } }
		public CommandBars CommandBars { get; private set; }
		public LanguageSettings LanguageSettings { get; private set; }

		public FileDialog get_FileDialog(MsoFileDialogType fileDialogType)
		{
			return fileDialogType == MsoFileDialogType.msoFileDialogSaveAs
				? new FileDialog("Excel Workbook", "*.xlsx", "Excel 97-2003 Workbook", "*.xls", "CSV (Comma delimited)", "*.csv")
				: new FileDialog("All Excel Files", "*.xlsx; *.xlsm; *.xls; *.csv", "All Files", "*.*");
		}

		public event WorkbookEventHandler WorkbookOpen;
		/// <summary>
		/// NewWorkbook and ProtectedViewWindowOpen are declared but never raised by this stub,
		/// since nothing in it creates a workbook or opens one in protected view.
		/// </summary>
		public event WorkbookEventHandler NewWorkbook;
		public event WorkbookEventHandler WorkbookActivate;
		public event WorkbookEventHandler WorkbookDeactivate;
		public event WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
		public event WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
		public event WorkbookAfterSaveEventHandler WorkbookAfterSave;
		public event WindowEventHandler WindowActivate;
		public event WindowEventHandler WindowDeactivate;
		public event ProtectedViewWindowEventHandler ProtectedViewWindowOpen;

		internal void RaiseOpen(Workbook wb)
		{
			StandInEvents.Raise(WorkbookOpen, h => h(wb));
		}

		internal bool RaiseBeforeClose(Workbook wb)
		{
			bool cancel = false;
			StandInEvents.Raise(WorkbookBeforeClose, h => h(wb, ref cancel));
			return !cancel;
		}

		internal bool RaiseBeforeSave(Workbook wb)
		{
			bool cancel = false;
			StandInEvents.Raise(WorkbookBeforeSave, h => h(wb, false, ref cancel));
			return !cancel;
		}

		internal void RaiseAfterSave(Workbook wb)
		{
			StandInEvents.Raise(WorkbookAfterSave, h => h(wb, true));
		}

		internal void Activate(Workbook wb)
		{
			if (wb == _active)
				return;
			Workbook previous = _active;
			_active = wb;
			if (previous != null)
			{
				StandInEvents.Raise(WindowDeactivate, h => h(previous, previous.Window));
				StandInEvents.Raise(WorkbookDeactivate, h => h(previous));
			}
			if (wb != null)
			{
				StandInEvents.Raise(WorkbookActivate, h => h(wb));
				StandInEvents.Raise(WindowActivate, h => h(wb, wb.Window));
			}
		}

		internal void Closed(Workbook wb)
		{
			if (wb == _active)
			{
				Workbook next = null;
				foreach (Workbook w in Workbooks)
					next = w;
				Activate(next);
			}
		}
	}

	public class Workbooks : IEnumerable
	{
		private readonly Application _app;
		private readonly List<Workbook> _books = new List<Workbook>();

		internal Workbooks(Application app)
		{
			_app = app;
		}

		public int Count { get { return _books.Count; } }

		/// <summary>Reads the file, raises WorkbookOpen and activates it; an open file is activated.</summary>
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
			object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
			object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
			object Local, object CorruptLoad)
		{
			string path = Path.GetFullPath(Filename);
			Workbook wb = _books.Find(w => w.FullName == path);
			if (wb == null)
			{
				// Only ReadOnly is read, and only when it is a bool; Password, Format, UpdateLinks
				// and the other options are ignored here, unlike Excel, which applies them.
				wb = new Workbook(_app, path, StandInContent.Read(path), ReadOnly is bool && (bool)ReadOnly);
				_books.Add(wb);
				_app.RaiseOpen(wb);
			}
			_app.Activate(wb);
			return wb;
		}

		internal void Remove(Workbook wb)
		{
			_books.Remove(wb);
		}

		public IEnumerator GetEnumerator()
		{
			return _books.ToArray().GetEnumerator();
		}
	}

	public interface _Workbook
	{
		void Close(object SaveChanges, object Filename, object RouteWorkbook);
	}

	public class Workbook : _Workbook
	{
		private readonly Application _app;

		internal Workbook(Application app, string fullName, string content, bool readOnly)
		{
			_app = app;
			FullName = fullName;
			Content = content;
			ReadOnly = readOnly;
			Saved = true;
			Window = new Window(this);
		}

		public string FullName { get; private set; }
		public string Name { get { return Path.GetFileName(FullName); } }
		internal bool ReadOnly { get; private set; }
		public bool Saved { get; set; }
		/// <summary>The stand-in's workbooks are never shared.</summary>
		public bool MultiUserEditing { get { return false; } }
		internal Window Window { get; private set; }
		internal string Content { get; private set; }

		public void Activate()
		{
			_app.Activate(this);
		}

		/// <summary>Stand-in for the user typing: appends a line and marks the workbook changed.</summary>
		public void TypeText(string Text)
		{
			Content = Content.Length == 0 ? Text : Content + "\n" + Text;
			Saved = false;
		}

		/// <summary>Raises WorkbookBeforeSave and, unless cancelled, writes the file and raises WorkbookAfterSave.</summary>
		public void Save()
		{
			if (ReadOnly)
				throw new COMException("This workbook is read-only: " + Name);
			if (_app.RaiseBeforeSave(this))
			{
				StandInContent.Write(FullName, Content);
				Saved = true;
				_app.RaiseAfterSave(this);
			}
		}

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
			object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
			object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
			object Local)
		{
			if (_app.RaiseBeforeSave(this))
			{
				string path = Path.GetFullPath((string)Filename);
				StandInContent.Write(path, Content);
				FullName = path;
				ReadOnly = false;
				Saved = true;
				_app.RaiseAfterSave(this);
			}
		}

		/// <summary>Raises WorkbookBeforeClose and, unless cancelled, drops the workbook unsaved.</summary>
		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			// SaveChanges and Filename are ignored, so the workbook is dropped unsaved even when
			// SaveChanges is true, whereas Excel saves it first in that case.
			if (_app.RaiseBeforeClose(this))
			{
				_app.Workbooks.Remove(this);
				_app.Closed(this);
			}
		}

		/// <summary>Adds the lines of that file this workbook lacks, as tracked changes.</summary>
		public void MergeWorkbook(object Filename)
		{
			Content = StandInContent.Merge(Content, StandInContent.Read((string)Filename));
			Saved = false;
		}

		/// <summary>
		/// Does nothing in this stub, while Excel accepts the tracked changes of a shared workbook.
		/// </summary>
		public void AcceptAllChanges(object When, object Who, object Where)
		{
		}
	}

	public class Window
	{
		internal Window(Workbook wb)
		{
			Workbook = wb;
		}

		internal Workbook Workbook { get; private set; }
	}

	/// <summary>The stand-in opens no file in protected view.</summary>
	public class ProtectedViewWindow
	{
		public Workbook Workbook { get; private set; }
	}
}
