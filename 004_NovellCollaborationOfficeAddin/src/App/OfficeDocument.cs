using System;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>
	/// A document open in the Office application, as Word, Excel and PowerPoint wrap it.
	/// </summary>
	interface OfficeDocument
	{
		bool CanCompare { get; }
		bool CanMerge { get; }
		bool IsModified { get; }
		string FullPath { get; }
		string FileName { get; }

		void Close();
		void Compare(string path);
		void Merge(string path, bool review, Func<string> getBaselinePath);
		void Save();
		void SaveAs(string path, FileExtensionFilter extension, out bool exported);
	}
}
