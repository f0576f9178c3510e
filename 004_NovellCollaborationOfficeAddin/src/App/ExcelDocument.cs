/*
 * Wraps an Excel workbook behind OfficeDocument for saving, closing and merging. SaveAs picks the
 * Excel file format from a file-type filter through the lazily built SaveFormats table and falls
 * back to the .xlsx format. Merge works on a temporary copy of the incoming file placed beside the
 * workbook. Compare is not supported and always throws, which matches CanCompare returning false.
 */
using System;
using System.Collections.Generic;
using MsExcel = Microsoft.Office.Interop.Excel;
using System.IO;
using Microsoft.Office.Core;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
	class ExcelDocument : OfficeDocument
	{
		public const int DefaultSaveFormat = (int)MsExcel.XlFileFormat.xlOpenXMLWorkbook;
		protected MsExcel.Workbook _doc;

		/// <summary>
		/// Keys are a filter's extensions joined by commas in the filter's order, so a filter
		/// listing "htm" then "html" matches "htm,html", but one listing "html,htm" would not.
		/// </summary>
		protected static Dictionary<string, int> _saveformats;
		public static Dictionary<string, int> SaveFormats
		{
			get
			{
				if (_saveformats == null)
				{
					_saveformats = new Dictionary<string, int>();
					_saveformats.Add("csv", (int)MsExcel.XlFileFormat.xlCSV);
					_saveformats.Add("slk", (int)MsExcel.XlFileFormat.xlSYLK);
					_saveformats.Add("dif", (int)MsExcel.XlFileFormat.xlDIF);
					_saveformats.Add("xlt", (int)MsExcel.XlFileFormat.xlTemplate);
					_saveformats.Add("xla", (int)MsExcel.XlFileFormat.xlAddIn);
					_saveformats.Add("prn", (int)MsExcel.XlFileFormat.xlTextPrinter);
					_saveformats.Add("htm,html", (int)MsExcel.XlFileFormat.xlHtml);
					_saveformats.Add("mht,mhtml", (int)MsExcel.XlFileFormat.xlWebArchive);
					_saveformats.Add("xlsb", (int)MsExcel.XlFileFormat.xlExcel12);
					_saveformats.Add("xlsx", (int)MsExcel.XlFileFormat.xlOpenXMLWorkbook);
					_saveformats.Add("xlsm", (int)MsExcel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled);
					_saveformats.Add("xltm", (int)MsExcel.XlFileFormat.xlOpenXMLTemplateMacroEnabled);
					_saveformats.Add("xltx", (int)MsExcel.XlFileFormat.xlOpenXMLTemplate);
					_saveformats.Add("xlam", (int)MsExcel.XlFileFormat.xlOpenXMLAddIn);
					_saveformats.Add("xls", (int)MsExcel.XlFileFormat.xlExcel8);
					_saveformats.Add("ods", (int)MsExcel.XlFileFormat.xlOpenDocumentSpreadsheet);
					_saveformats.Add("txt", (int)MsExcel.XlFileFormat.xlCurrentPlatformText);
				}

				return _saveformats;
			}
		}

		public ExcelDocument(MsExcel.Workbook doc)
		{
			_doc = doc;
		}

		public bool CanCompare { get { return false; } }
		public bool CanMerge
		{
			get
			{
				// Merging is offered only for workbooks that are in shared, multi-user editing.
				return _doc.MultiUserEditing;
			}
		}
		public bool IsModified
		{
			get
			{
				return !_doc.Saved;
			}
		}

		public string FullPath { get { return _doc.FullName; } }
		public string FileName { get { return _doc.Name; } }

		/// <summary>
		/// Closes without saving, so any unsaved changes are discarded.
		/// </summary>
		public void Close()
		{
			((MsExcel._Workbook)_doc).Close(MsExcel.XlSaveAction.xlDoNotSaveChanges,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value
				);
		}

		public void Compare(string path)
		{
			throw new InvalidOperationException("Excel does not support document compare");
		}

		public void Merge(string path, bool review, Func<string> getBaselinePath)
		{
			// For C:\Docs\Budget.xlsx the copy is C:\Docs\Budget-MergeCopy.xlsx. An existing file
			// with that name is overwritten, and the copy is deleted whether or not the merge
			// succeeds.
			FileInfo fiDoc = new FileInfo(_doc.FullName);
			string mergepath = System.IO.Path.Combine(fiDoc.DirectoryName,
				System.IO.Path.GetFileNameWithoutExtension(fiDoc.FullName) + "-MergeCopy" + fiDoc.Extension);
			File.Copy(path, mergepath, true);
			try
			{
				_doc.MergeWorkbook(mergepath);
				// Without review, every merged change is accepted at once; with review, the
				// changes stay tracked so the user can go through them.
				if (!review)
				{
					_doc.AcceptAllChanges(System.Reflection.Missing.Value,
						System.Reflection.Missing.Value,
						System.Reflection.Missing.Value);
				}
			}
			finally
			{
				File.Delete(mergepath);
			}
		}

		public void Save()
		{
			_doc.Save();
		}

		public void SaveAs(string path, FileExtensionFilter extension, out bool exported)
		{
			int savef = DefaultSaveFormat;
			// A null filter, or one whose joined extensions are not a key in SaveFormats, keeps
			// DefaultSaveFormat.
			if (extension != null)
			{
				string sExt = string.Join(",", extension.Extensions);
				if (SaveFormats.ContainsKey(sExt))
				{
					savef = SaveFormats[sExt];
				}
			}

			string oldpath = _doc.FullName;
			_doc.SaveAs(
				path,
				savef,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value,
				MsExcel.XlSaveAsAccessMode.xlNoChange,
				System.Reflection.Missing.Value,
				false,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value);

			// exported is true when the workbook's full name is unchanged after SaveAs.
			exported = _doc.FullName == oldpath;
		}
	}
}
