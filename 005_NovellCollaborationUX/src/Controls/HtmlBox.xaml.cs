/*
 * Wraps the hosted _browser element as an HTML viewer and editor. The Html setter navigates
 * _browser to a string. OnLoadCompleted then takes the loaded MSHTML document into _doc, connects
 * the event sink, adds a style sheet and reapplies editability. OnBrowserNavigating clears _doc
 * again before the next page. While _doc is set, CanExecuteCommand and ExecuteCommand map WPF
 * editing commands through HtmlCommands to MSHTML ids and run them on it. Selection changes reach
 * callers through SelectionChanged, and callers can read toggle state with IsCommandToggled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using mshtml;

namespace Novell.Collaboration.UX.Controls
{
	public partial class HtmlBox : UserControl
	{
		#region Protected Classes ---------------------------------------

		/// <summary>
		/// COM event sink for the document. Only onselectionchange does any work: every other void
		/// handler is empty and every bool handler returns true.
		/// </summary>
		protected class HtmlBoxDocumentEvents : HTMLDocumentEvents2
		{
			/// <summary>
			/// Connection point on the current document. It is non-null exactly while the sink is
			/// connected, which is what IsConnected reports, and _cookie holds the token that
			/// Unadvise needs to disconnect from it.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint _connectionpoint = null;
			private int _cookie = 0;

			public HtmlBoxDocumentEvents() : base()
			{
			}

			public event HTMLDocumentEvents2_onselectionchangeEventHandler SelectionChanged;

			public bool IsConnected
			{
				get { return _connectionpoint != null; }
			}

			/// <summary>
			/// Connects this sink to a document's HTMLDocumentEvents2 connection point, first
			/// dropping any earlier connection. A document that is not a connection-point container
			/// is ignored, and a failing lookup or Advise leaves the sink disconnected.
			/// </summary>
			public void Advise(IHTMLDocument2 doc)
			{
				// make sure we are not connected twice.
				if (IsConnected)
					Unadvise();

				// careful to ask for the IID of the COM event interface to connect to: Not the
				// IID of IHTMLDocument2. Two different IIDs are used.
				System.Runtime.InteropServices.ComTypes.IConnectionPointContainer container = doc as System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;
				if (container != null)
				{
					try
					{
						Guid guid = typeof(HTMLDocumentEvents2).GUID;
						container.FindConnectionPoint(ref guid, out _connectionpoint);
						if (_connectionpoint != null)
							_connectionpoint.Advise(this, out _cookie);
					}
					catch (Exception)
					{
						_connectionpoint = null;
					}
				}
			}

			/// <summary>
			/// Errors are swallowed and the fields are reset in the finally block, so IsConnected
			/// is false afterwards whether or not the COM call succeeded.
			/// </summary>
			public void Unadvise()
			{
				if (_connectionpoint != null)
				{
					try
					{
						_connectionpoint.Unadvise(_cookie);
					}
					catch (Exception)
					{
					}
					finally
					{
						_connectionpoint = null;
						_cookie = 0;
					}
				}
			}

			/// <summary>
			/// Public so the control can raise the event itself after running a command. Handlers
			/// must then accept a null event object.
			/// </summary>
			public void FireSelectionChanged(IHTMLEventObj pEvtObj)
			{
				if (SelectionChanged != null)
					SelectionChanged(pEvtObj);
			}

			#region HTMLDocumentEvents2 Members

			public void onactivate(IHTMLEventObj pEvtObj)
			{
			}

			public void onafterupdate(IHTMLEventObj pEvtObj)
			{
			}

			public bool onbeforeactivate(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public bool onbeforedeactivate(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onbeforeeditfocus(IHTMLEventObj pEvtObj)
			{
			}

			public bool onbeforeupdate(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void oncellchange(IHTMLEventObj pEvtObj)
			{
			}

			public bool onclick(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public bool oncontextmenu(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public bool oncontrolselect(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void ondataavailable(IHTMLEventObj pEvtObj)
			{
			}

			public void ondatasetchanged(IHTMLEventObj pEvtObj)
			{
			}

			public void ondatasetcomplete(IHTMLEventObj pEvtObj)
			{
			}

			public bool ondblclick(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void ondeactivate(IHTMLEventObj pEvtObj)
			{
			}

			public bool ondragstart(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public bool onerrorupdate(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onfocusin(IHTMLEventObj pEvtObj)
			{
			}

			public void onfocusout(IHTMLEventObj pEvtObj)
			{
			}

			public bool onhelp(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onkeydown(IHTMLEventObj pEvtObj)
			{
			}

			public bool onkeypress(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onkeyup(IHTMLEventObj pEvtObj)
			{
			}

			public void onmousedown(IHTMLEventObj pEvtObj)
			{
			}

			public void onmousemove(IHTMLEventObj pEvtObj)
			{
			}

			public void onmouseout(IHTMLEventObj pEvtObj)
			{
			}

			public void onmouseover(IHTMLEventObj pEvtObj)
			{
			}

			public void onmouseup(IHTMLEventObj pEvtObj)
			{
			}

			public bool onmousewheel(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onpropertychange(IHTMLEventObj pEvtObj)
			{
			}

			public void onreadystatechange(IHTMLEventObj pEvtObj)
			{
			}

			public void onrowenter(IHTMLEventObj pEvtObj)
			{
			}

			public bool onrowexit(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public void onrowsdelete(IHTMLEventObj pEvtObj)
			{
			}

			public void onrowsinserted(IHTMLEventObj pEvtObj)
			{
			}

			public void onselectionchange(IHTMLEventObj pEvtObj)
			{
				FireSelectionChanged(pEvtObj);
			}

			public bool onselectstart(IHTMLEventObj pEvtObj)
			{
				return true;
			}

			public bool onstop(IHTMLEventObj pEvtObj)
			{
				return true;
			}
			#endregion
		}
		#endregion // Protected Classes 

		#region Protected Fields ---------------------------------

		/// <summary>
		/// Stored even while no document is loaded, so that OnLoadCompleted can apply it later.
		/// </summary>
		protected bool _editable = false;
		protected IHTMLDocument2 _doc = null;
		/// <summary>
		/// One sink serves the control's whole lifetime and is re-advised for each page, so
		/// subscriptions made through SelectionChanged carry over across navigations.
		/// </summary>
		protected HtmlBoxDocumentEvents _events = new HtmlBoxDocumentEvents();

		#endregion // Protected Fields 

		#region Constructors --------------------------------------

		public HtmlBox()
		{
			this.InitializeComponent();
		}

		#endregion // Constructors 

		#region Public Properties ---------------------------------

		public string Html
		{
			// Returns only the body's inner HTML, or null while no document is loaded. After a
			// set, the getter reflects the new content only once loading has completed.
			get
			{
				string body = null;
				if (_doc != null && _doc.body != null)
				{
					body = _doc.body.innerHTML;
				}
				return body;
			}
			set
			{
				if (value != null && value.Length > 0)
				{
					string html = null;
					// Content counts as a full document when it contains "<html" followed by a
					// space or ">", in any case. For example, "<HTML lang=en>" passes through
					// unchanged, while "<p>Hi</p>" or "<htmlfoo>" gets wrapped.
					System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<html[ >]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					if (regex.IsMatch(value))
					{
						html = value;
					}
					else
					{
						// A fragment is placed in a body behind a head that declares UTF-8.
						html = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>"
								+ String.Format("<body>{0}</body></html>", value);
					}

					_browser.NavigateToString(html);
				}
				else
				{
					// Null or empty content shows a blank page.
					_browser.Navigate("about:blank");
				}
			}
		}

		public bool Editable
		{
			get { return _editable; }
			// Only an actual change reaches the document, and with no document loaded the new
			// value is just stored.
			set
			{
				if (value != _editable)
				{
					_editable = value;
					SetContentEditable();
				}
			}
		}

		#endregion // Public Properties 

		#region Public Events --------------------------------------

		public event HTMLDocumentEvents2_onselectionchangeEventHandler SelectionChanged
		{
			add { _events.SelectionChanged += value; }
			remove { _events.SelectionChanged -= value; }
		}

		#endregion // Public Events 

		#region Protected Methods ----------------------------------

		/// <summary>
		/// Writes "true" or "false" into the body's contentEditable, and does nothing while no
		/// document is loaded.
		/// </summary>
		private void SetContentEditable()
		{
			if (_doc != null)
			{
				IHTMLElement3 body = _doc.body as IHTMLElement3;
				body.contentEditable = (_editable) ? "true" : "false";
			}
		}

		/// <summary>
		/// Runs for each completed load. Each load brings a new document, so the sink, the style
		/// sheet and editability must all be applied again.
		/// </summary>
		private void OnLoadCompleted(object sender, NavigationEventArgs e)
		{
			_doc = _browser.Document as IHTMLDocument2;
			_events.Advise(_doc);

			// Create a style sheet so that all content is not as tight.
			IHTMLStyleSheet stylesheet = _doc.createStyleSheet("", -1);
			// Gives paragraphs 8px top and bottom margins and the body a 13px sans-serif font.
			stylesheet.cssText = "p { margin:  8px 0; } body { font-family: Arial, Helvetica, sans-serif; font-size: 13px; }";

			// Only true needs applying here; with false the new page keeps its own setting.
			if (_editable)
				SetContentEditable();
		}

		/// <summary>
		/// Disconnects from the outgoing document so that _doc is null, and commands stay disabled
		/// until the next load completes.
		/// </summary>
		private void OnBrowserNavigating(object sender, NavigatingCancelEventArgs e)
		{
			_events.Unadvise();
			_doc = null;
		}
		#endregion // Protected Methods 

		#region Event Handlers -------------------------------------

		/// <summary>
		/// CanExecute is left untouched, and so stays false, when no document is loaded or the
		/// command has no MSHTML id.
		/// </summary>
		private void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			string cmd = HtmlCommands.CommandToId(e.Command);
			if (_doc != null && cmd != null && cmd.Length > 0)
			{
				e.CanExecute = _doc.queryCommandEnabled(cmd);
			}
		}

		private void ExecuteCommand(object sender, ExecutedRoutedEventArgs e)
		{
			string cmd = HtmlCommands.CommandToId(e.Command);
			if (_doc != null && cmd != null && cmd.Length > 0)
			{
				_doc.execCommand(cmd, false, System.Reflection.Missing.Value);
				// Raises SelectionChanged with a null event object after every executed command,
				// so subscribers can refresh toggle state, for example a bold button after Bold.
				_events.FireSelectionChanged(null);
			}
		}

		/// <summary>
		/// Reports whether a command such as Bold is on at the current selection. An unmapped
		/// command, no document, or a failing query all give false.
		/// </summary>
		public bool IsCommandToggled(ICommand command)
		{
			bool toggled = false;
			string cmd = HtmlCommands.CommandToId(command);
			if (_doc != null && cmd != null && cmd.Length > 0)
			{
				try
				{
					toggled = _doc.queryCommandState(cmd);
				}
				catch (Exception)
				{
				}
			}
			return toggled;
		}
		#endregion // Event Handlers 
	}
}
