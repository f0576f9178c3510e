// Stand-in for PowerPoint's object model (Microsoft.Office.Interop.PowerPoint): the application,
// its presentations and document windows and the events the add-in handles. Opening reads an
// existing file, saving writes it, closing raises the close events and drops the presentation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>The stand-in writes the content unchanged whatever the format.</summary>
	public enum PpSaveAsFileType
	{
		ppSaveAsPresentation, ppSaveAsTemplate, ppSaveAsRTF, ppSaveAsShow, ppSaveAsAddIn, ppSaveAsHTML,
		ppSaveAsMetaFile, ppSaveAsGIF, ppSaveAsJPG, ppSaveAsPNG, ppSaveAsBMP, ppSaveAsWebArchive,
		ppSaveAsTIF, ppSaveAsEMF, ppSaveAsOpenXMLPresentation, ppSaveAsOpenXMLPresentationMacroEnabled,
		ppSaveAsOpenXMLTemplate, ppSaveAsOpenXMLTemplateMacroEnabled, ppSaveAsOpenXMLShow,
		ppSaveAsOpenXMLShowMacroEnabled, ppSaveAsOpenXMLAddin, ppSaveAsOpenXMLTheme, ppSaveAsPDF,
		ppSaveAsXPS, ppSaveAsXMLPresentation, ppSaveAsOpenDocumentPresentation, ppSaveAsWMV
	}

	public delegate void PresentationEventHandler(Presentation Pres);
	public delegate void PresentationCancelEventHandler(Presentation Pres, ref bool Cancel);
	public delegate void WindowEventHandler(Presentation Pres, DocumentWindow Wn);
	public delegate void ProtectedViewWindowEventHandler(ProtectedViewWindow ProtViewWindow);

	public class Application
	{
		private Presentation _active;

		public Application()
		{
			Presentations = new Presentations(this);
			CommandBars = new CommandBars();
			LanguageSettings = new LanguageSettings();
		}

		public string Name { get { return "Microsoft PowerPoint"; } }
		public string Caption { get { return "PowerPoint"; } }
		/// <summary>
		/// Always "16.0" in this stub, whereas PowerPoint reports the version that is installed.
		/// </summary>
		public string Version { get { return "16.0"; } }
		public Presentations Presentations { get; private set; }
		public Presentation ActivePresentation { get { return _active; } }
		public CommandBars CommandBars { get; private set; }
		public LanguageSettings LanguageSettings { get; private set; }

		public DocumentWindows Windows { get { return new DocumentWindows(Presentations); } }
		public DocumentWindow ActiveWindow { get { return _active == null ? null : _active.Window; } }

		public FileDialog get_FileDialog(MsoFileDialogType Type)
		{
			return Type == MsoFileDialogType.msoFileDialogSaveAs
				? new FileDialog("PowerPoint Presentation", "*.pptx", "PowerPoint 97-2003 Presentation", "*.ppt")
				: new FileDialog("All PowerPoint Presentations", "*.pptx; *.pptm; *.ppt", "All Files", "*.*");
		}

		public event PresentationEventHandler PresentationOpen;
		public event PresentationEventHandler AfterPresentationOpen;
		/// <summary>
		/// NewPresentation and ProtectedViewWindowOpen are declared but never raised by this stub,
		/// since nothing in it creates a presentation or opens one in protected view.
		/// </summary>
		public event PresentationEventHandler NewPresentation;
		public event PresentationCancelEventHandler PresentationBeforeClose;
		public event PresentationEventHandler PresentationClose;
		public event PresentationCancelEventHandler PresentationBeforeSave;
		public event WindowEventHandler WindowActivate;
		public event WindowEventHandler WindowDeactivate;
		public event ProtectedViewWindowEventHandler ProtectedViewWindowOpen;

		internal void RaiseOpen(Presentation pres)
		{
			StandInEvents.Raise(PresentationOpen, h => h(pres));
			StandInEvents.Raise(AfterPresentationOpen, h => h(pres));
		}

		/// <summary>PresentationBeforeClose, then PresentationClose unless cancelled.</summary>
		internal bool RaiseClose(Presentation pres)
		{
			bool cancel = false;
			StandInEvents.Raise(PresentationBeforeClose, h => h(pres, ref cancel));
			if (!cancel)
				StandInEvents.Raise(PresentationClose, h => h(pres));
			return !cancel;
		}

		internal bool RaiseBeforeSave(Presentation pres)
		{
			bool cancel = false;
			StandInEvents.Raise(PresentationBeforeSave, h => h(pres, ref cancel));
			return !cancel;
		}

		internal void Activate(Presentation pres)
		{
			if (pres == _active)
				return;
			Presentation previous = _active;
			_active = pres;
			if (previous != null)
				StandInEvents.Raise(WindowDeactivate, h => h(previous, previous.Window));
			if (pres != null)
				StandInEvents.Raise(WindowActivate, h => h(pres, pres.Window));
		}

		internal void Closed(Presentation pres)
		{
			if (pres == _active)
			{
				Presentation next = null;
				foreach (Presentation p in Presentations)
					if (p.Window != null)
						next = p;
				Activate(next);
			}
		}
	}

	public class Presentations : IEnumerable
	{
		private readonly Application _app;
		private readonly List<Presentation> _list = new List<Presentation>();

		internal Presentations(Application app)
		{
			_app = app;
		}

		public int Count { get { return _list.Count; } }

		/// <summary>Reads the file, raises the open events and, with a window, activates it.</summary>
		public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
		{
			string path = Path.GetFullPath(FileName);
			Presentation pres = _list.Find(p => p.FullName == path);
			if (pres == null)
			{
				// Untitled is ignored, so the presentation keeps its file name, whereas PowerPoint
				// opens an untitled copy when it is msoTrue.
				pres = new Presentation(_app, path, StandInContent.Read(path), ReadOnly == MsoTriState.msoTrue, WithWindow != MsoTriState.msoFalse);
				_list.Add(pres);
				_app.RaiseOpen(pres);
			}
			if (pres.Window != null)
				_app.Activate(pres);
			return pres;
		}

		internal void Remove(Presentation pres)
		{
			_list.Remove(pres);
		}

		public IEnumerator GetEnumerator()
		{
			return _list.ToArray().GetEnumerator();
		}
	}

	public class Presentation
	{
		internal Presentation(Application app, string fullName, string content, bool readOnly, bool withWindow)
		{
			Application = app;
			FullName = fullName;
			Content = content;
			ReadOnly = readOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			Saved = MsoTriState.msoTrue;
			Window = withWindow ? new DocumentWindow(this) : null;
		}

		public Application Application { get; private set; }
		public string FullName { get; private set; }
		public string Name { get { return Path.GetFileName(FullName); } }
		internal MsoTriState ReadOnly { get; private set; }
		public MsoTriState Saved { get; set; }
		public bool InMergeMode { get; private set; }
		internal DocumentWindow Window { get; private set; }
		internal string Content { get; private set; }

		/// <summary>Stand-in for the user typing: appends a line and marks the presentation changed.</summary>
		public void TypeText(string Text)
		{
			Content = Content.Length == 0 ? Text : Content + "\n" + Text;
			Saved = MsoTriState.msoFalse;
		}

		/// <summary>Raises PresentationBeforeSave and, unless cancelled, writes the file.</summary>
		public void Save()
		{
			if (ReadOnly == MsoTriState.msoTrue)
				throw new COMException("This presentation is read-only: " + Name);
			if (Application.RaiseBeforeSave(this))
			{
				StandInContent.Write(FullName, Content);
				Saved = MsoTriState.msoTrue;
			}
		}

		public void SaveAs(string FileName, PpSaveAsFileType FileFormat)
		{
			if (Application.RaiseBeforeSave(this))
			{
				string path = Path.GetFullPath(FileName);
				StandInContent.Write(path, Content);
				FullName = path;
				ReadOnly = MsoTriState.msoFalse;
				Saved = MsoTriState.msoTrue;
			}
		}

		/// <summary>Raises the close events and, unless cancelled, drops the presentation unsaved.</summary>
		public void Close()
		{
			if (Application.RaiseClose(this))
			{
				Application.Presentations.Remove(this);
				Application.Closed(this);
			}
		}

		/// <summary>Adds the lines of that file this presentation lacks and starts a review.</summary>
		public void MergeWithBaseline(string withPresentation, string baselinePresentation)
		{
			// baselinePresentation is ignored here, while PowerPoint compares against that
			// baseline.
			Content = StandInContent.Merge(Content, StandInContent.Read(withPresentation));
			InMergeMode = true;
			Saved = MsoTriState.msoFalse;
		}

		/// <summary>
		/// Does nothing in this stub, while PowerPoint accepts all revisions in the presentation.
		/// </summary>
		public void AcceptAll()
		{
		}

		public void EndReview()
		{
			InMergeMode = false;
		}
	}

	public class DocumentWindow
	{
		internal DocumentWindow(Presentation pres)
		{
			Presentation = pres;
		}

		public Presentation Presentation { get; private set; }
		public string Caption { get { return Presentation.Name; } }

		public void Activate()
		{
			Presentation.Application.Activate(Presentation);
		}
	}

	public class DocumentWindows : IEnumerable
	{
		private readonly List<DocumentWindow> _windows = new List<DocumentWindow>();

		internal DocumentWindows(Presentations list)
		{
			foreach (Presentation p in list)
				if (p.Window != null)
					_windows.Add(p.Window);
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
		public Presentation Presentation { get; private set; }
	}
}
