// Stand-in for the MSHTML interop library (Windows' own COM HTML engine, not served here):
// only the types and members that Novell.Collaboration.UX's HtmlBox and HtmlToText use. On
// Windows the WebBrowser hands back the real document; HTMLDocumentClass here keeps written
// HTML and gives the body's markup and its text without tags.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLEventObj
	{
		string type { get; }
	}

	public delegate void HTMLDocumentEvents2_onselectionchangeEventHandler(IHTMLEventObj pEvtObj);

	public interface HTMLDocumentEvents2
	{
		void onactivate(IHTMLEventObj pEvtObj);
		void onafterupdate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
		void onbeforeeditfocus(IHTMLEventObj pEvtObj);
		bool onbeforeupdate(IHTMLEventObj pEvtObj);
		void oncellchange(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool oncontextmenu(IHTMLEventObj pEvtObj);
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		void ondataavailable(IHTMLEventObj pEvtObj);
		void ondatasetchanged(IHTMLEventObj pEvtObj);
		void ondatasetcomplete(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		bool ondragstart(IHTMLEventObj pEvtObj);
		bool onerrorupdate(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		bool onhelp(IHTMLEventObj pEvtObj);
		void onkeydown(IHTMLEventObj pEvtObj);
		bool onkeypress(IHTMLEventObj pEvtObj);
		void onkeyup(IHTMLEventObj pEvtObj);
		void onmousedown(IHTMLEventObj pEvtObj);
		void onmousemove(IHTMLEventObj pEvtObj);
		void onmouseout(IHTMLEventObj pEvtObj);
		void onmouseover(IHTMLEventObj pEvtObj);
		void onmouseup(IHTMLEventObj pEvtObj);
		bool onmousewheel(IHTMLEventObj pEvtObj);
		void onpropertychange(IHTMLEventObj pEvtObj);
		void onreadystatechange(IHTMLEventObj pEvtObj);
		void onrowenter(IHTMLEventObj pEvtObj);
		bool onrowexit(IHTMLEventObj pEvtObj);
		void onrowsdelete(IHTMLEventObj pEvtObj);
		void onrowsinserted(IHTMLEventObj pEvtObj);
		void onselectionchange(IHTMLEventObj pEvtObj);
		bool onselectstart(IHTMLEventObj pEvtObj);
		bool onstop(IHTMLEventObj pEvtObj);
	}

	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		string innerText { get; set; }
	}

	public interface IHTMLElement3
	{
		string contentEditable { get; set; }
	}

	public interface IHTMLStyleSheet
	{
		string cssText { get; set; }
	}

	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLStyleSheet createStyleSheet(string bstrHref, int lIndex);
		bool execCommand(string cmdID, bool showUI, object value);
		bool queryCommandEnabled(string cmdID);
		bool queryCommandState(string cmdID);
		void write(params object[] psarray);
		void close();
	}

	/// <summary>
	/// A document that is not shown: write and close replace its content.
	/// </summary>
	public class HTMLDocumentClass : IHTMLDocument2
	{
		private StringBuilder _written = new StringBuilder();
		private Element _body;

		public IHTMLElement body { get { return _body; } }

		public void write(params object[] psarray)
		{
			foreach (object part in psarray)
				_written.Append(part);
		}

		public void close()
		{
			string html = _written.ToString();
			_written.Clear();
			Match m = Regex.Match(html, "<body[^>]*>(.*?)(</body>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			_body = new Element { innerHTML = m.Success ? m.Groups[1].Value : html };
		}

		/// <summary>
		/// createStyleSheet here ignores the URL and index and returns a sheet that is attached to
		/// no document, so its cssText styles nothing; MSHTML adds the new sheet to the document.
		/// </summary>
		public IHTMLStyleSheet createStyleSheet(string bstrHref, int lIndex) { return new StyleSheet(); }
		/// <summary>
		/// These three do nothing and always give false here; in MSHTML, execCommand runs the
		/// editing command on the selection, and the two queries report whether a command is
		/// enabled or in effect.
		/// </summary>
		public bool execCommand(string cmdID, bool showUI, object value) { return false; }
		public bool queryCommandEnabled(string cmdID) { return false; }
		public bool queryCommandState(string cmdID) { return false; }

		private class StyleSheet : IHTMLStyleSheet
		{
			public string cssText { get; set; }
		}

		private class Element : IHTMLElement, IHTMLElement3
		{
			public string innerHTML { get; set; }
			public string contentEditable { get; set; }

			/// <summary>
			/// Block ends become line breaks, tags are dropped and entities decoded.
			/// </summary>
			public string innerText
			{
				get
				{
					string text = Regex.Replace(innerHTML ?? "", @"<br\s*/?>|</p>|</div>|</li>", "\r\n", RegexOptions.IgnoreCase);
					text = Regex.Replace(text, "<[^>]*>", "");
					return System.Net.WebUtility.HtmlDecode(text).Trim();
				}
				set { innerHTML = System.Net.WebUtility.HtmlEncode(value); }
			}
		}
	}
}
