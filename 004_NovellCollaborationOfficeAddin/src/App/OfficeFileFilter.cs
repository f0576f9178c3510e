using System.Windows.Forms;
using Microsoft.Office.Core;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>Implementation of Office FileDialogFilter as FileExtensionFilter.</summary>
	internal class OfficeFileFilter : FileExtensionFilter
	{
		/// <summary>Constructor.</summary>
		/// <param name="filter">Microsoft Office FileDialogFilter</param>
		public OfficeFileFilter(FileDialogFilter filter)
		{
			_filter = filter;
		}

		/// <summary>Wrap Office FileDialogFilters into UX.Util.FileExtensionFilter.</summary>
		public static FileExtensionFilter[] Wrap(FileDialogFilters filters)
		{
			var res = new FileExtensionFilter[filters.Count];
			for (int i = 0; i < filters.Count; i++)
				res[i] = new OfficeFileFilter(filters.Item(i + 1));
			return res;
		}

		/// <summary>The Name of the filter.</summary>
		/// <value>A string</value>
		public string Name
		{
			get { return _filter.Description; }
		}

		/// <summary>Gets the description of this filter.</summary>
		/// <value>A string</value>
		public string Description
		{
			// For example "Word Documents" with "*.docx" gives "Word Documents (*.docx)".
			get { return string.Format("{0} ({1})", _filter.Description, _filter.Extensions); }
		}

		/// <summary>Gets the list of file extensions as an array.</summary>
		/// <value>An array of file extensions</value>
		public string[] Extensions
		{
			get
			{
				// Office may separate extensions with commas or semicolons, so both are split on.
				string[] exts = _filter.Extensions.Split(new[] { ',', ';' });
				for (int i = 0; i < exts.Length; i++)
				{
					string s = exts[i].Trim();
					// A leading "*." is removed, so "*.docx; *.doc" becomes "docx" and "doc";
					// entries without that prefix are kept as trimmed.
					if (s.StartsWith("*."))
						s = s.Substring(2);
					exts[i] = s;
				}
				return exts;
			}
		}

		#region Private Methods and Fields

		protected FileDialogFilter _filter;

		#endregion
	}
}
