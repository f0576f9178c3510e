/*
 * Produces plain text for display from a TextContent, a string of HTML, or any other object. HTML
 * is written into an MSHTML document kept by the converter and its body text is read back. Plain
 * text and other objects skip that step, and null gives null.
 */
using System;
using System.Windows.Data;
using mshtml;

namespace Novell.Collaboration.UX.Converters
{
	public class HtmlToText : IValueConverter
	{
		private	IHTMLDocument2 _doc = new HTMLDocumentClass();


		#region IValueConverter Members --------------------------------------

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string result = null;
			string html = null;

			if (value is Novell.Collaboration.Model.TextContent)
			{
				Novell.Collaboration.Model.TextContent content = value as Novell.Collaboration.Model.TextContent;
				switch (content.Format)
				{
				case Novell.Collaboration.Model.TextFormat.Html:
					// HTML Content!
					html = content.Text;
					break;
				case Novell.Collaboration.Model.TextFormat.Text:
				default:
					// Plain text content
					result = content.Text;
					break;
				}
			}
			else if (value is string)
				html = value as string;
			else if(value != null)
				result = value.ToString();

			// Reached only when the value is HTML. Writing the markup and closing the document
			// lets body.innerText return the text without tags.
			if (result == null && html != null)
			{
				// We need to try to strip away the HTML to display a full version in plain text form
				_doc.write(html);
				_doc.close();
				result = _doc.body.innerText;
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
