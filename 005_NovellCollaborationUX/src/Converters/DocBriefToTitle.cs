/*
 * Turns a DocumentBrief into display text: the filename, followed by the title in parentheses only
 * when the title adds something. Other values pass through unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.Converters
{
	internal class DocBriefToTitle : IValueConverter
	{
		#region IValueConverter Members ---------------------------

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			object result = value;
			DocumentBrief doc = value as DocumentBrief;
			if(doc != null)
			{
				string file;
				try
				{
					file = Path.GetFileNameWithoutExtension(doc.Filename);
				}
				catch(Exception)
				{
					// If the extension cannot be stripped, the full filename is compared instead.
					file = doc.Filename;
				}
				// A title equal to the filename, with or without extension, is dropped. For
				// "plan.docx", title "plan" gives "plan.docx", while title "Q3 Plan" gives
				// "plan.docx (Q3 Plan)".
				if (doc.Title != null && doc.Title.Length > 0 && doc.Title != doc.Filename && doc.Title != file)
					result = String.Format("{0} ({1})", doc.Filename, doc.Title);
				else
					result = doc.Filename;
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion // IValueConverter Members 
	}
}
