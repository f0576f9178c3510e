/*
 * Wraps a Word interop Document behind the OfficeDocument contract, so callers can read its state
 * and save, export, compare, merge or close it. The interop methods take optional arguments by
 * reference, so each call fills unused slots with Missing.Value held in object locals. SaveAs maps
 * the filter's comma-joined extensions to a WdSaveFormat through a static table built on first
 * use, defaulting to Word's default document format. Compare opens the other file hidden, writes
 * the comparison into a new document and closes the opened file even on failure. Merge merges into
 * the current document and accepts every revision unless review is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Word;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
    class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Fallback used by SaveAs when no filter is given or its joined extensions match no key.
        /// </summary>
        public const int DefaultSaveFormat = (int)WdSaveFormat.wdFormatDocumentDefault;
        /// <summary>
        /// Stays null until SaveFormats is first read, then one instance is shared by every
        /// WordDocument.
        /// </summary>
        protected static Dictionary<string, int> _saveformats;

        protected Document _doc;

        /// <summary>
        /// Keys follow filter order joined by commas, so "htm,html" needs a filter listing exactly
        /// htm then html.
        /// </summary>
        public static Dictionary<string, int> SaveFormats
        {
            get
            {
                if (_saveformats == null)
                {
                    _saveformats = new Dictionary<string, int>();
                    _saveformats.Add("doc", (int)WdSaveFormat.wdFormatDocument);
                    _saveformats.Add("dot", (int)WdSaveFormat.wdFormatTemplate);
                    _saveformats.Add("txt", (int)WdSaveFormat.wdFormatText);
                    _saveformats.Add("rtf", (int)WdSaveFormat.wdFormatRTF);
                    _saveformats.Add("htm,html", (int)WdSaveFormat.wdFormatHTML);
                    _saveformats.Add("mht,mhtml", (int)WdSaveFormat.wdFormatWebArchive);
                    _saveformats.Add("docx", (int)WdSaveFormat.wdFormatXMLDocument);
                    _saveformats.Add("docm", (int)WdSaveFormat.wdFormatXMLDocumentMacroEnabled);
                    _saveformats.Add("dotx", (int)WdSaveFormat.wdFormatXMLTemplate);
                    _saveformats.Add("dotm", (int)WdSaveFormat.wdFormatXMLTemplateMacroEnabled);
                    _saveformats.Add("pdf", (int)WdSaveFormat.wdFormatPDF);
                    _saveformats.Add("xps", (int)WdSaveFormat.wdFormatXPS);
                    _saveformats.Add("odt", (int)WdSaveFormat.wdFormatOpenDocumentText);
                }
                return _saveformats;
            }
        }

        public WordDocument(Document doc)
        {
            _doc = doc;
        }

        #region IOfficeDocument Members

        /// <summary>
        /// Fixed at true, unlike the PowerPoint wrapper, where compare is false and merge depends
        /// on the host version.
        /// </summary>
        public bool CanCompare
        {
            get { return true; }
        }

        public bool CanMerge
        {
            get { return true; }
        }

        public bool IsModified
        {
            // Word exposes Saved as a plain bool, so there is no tri-state to handle.
            get { return !_doc.Saved; }
        }

        public string FullPath
        {
            get { return _doc.FullName; }
        }

        public string FileName
        {
            get { return _doc.Name; }
        }

        /// <summary>
        /// wdDoNotSaveChanges discards unsaved edits, so callers that want to keep them must call
        /// Save or SaveAs first.
        /// </summary>
        public void Close()
        {
            object noChanges = WdSaveOptions.wdDoNotSaveChanges;
            object missingValue = System.Reflection.Missing.Value;
            object originalFormat = System.Reflection.Missing.Value;

            _doc.Close(ref noChanges, ref missingValue, ref originalFormat);
        }

        public void Compare(string path)
        {
            object fileName = path;
            object missingValue = System.Reflection.Missing.Value;
            object falseValue = false;

            // Only the file name and the twelfth argument are set; that slot is Visible, so the
            // file to compare against opens hidden.
            Document compareDoc = _doc.Application.Documents.Open(ref fileName, ref missingValue,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref falseValue,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue);
            try
            {
                // The opened file is passed as the original and this document as the revised one.
                // The result goes to a new document at word granularity, with all ten comparison
                // flags on, an empty author string and comparison warnings not ignored.
                _doc.Application.CompareDocuments(compareDoc, _doc, WdCompareDestination.wdCompareDestinationNew,
                    WdGranularity.wdGranularityWordLevel, true, true, true, true, true,
                    true, true, true, true, true, "", false);
            }
            finally
            {
                // Closing in finally releases the hidden document even when CompareDocuments
                // throws.
                object doNotSaveChanges = false;

                compareDoc.Close(ref doNotSaveChanges, ref missingValue, ref missingValue);
            }
        }

        public void Merge(string path, bool review, Func<string> getBaselinePath)
        {
            // wdMergeTargetCurrent writes the merged revisions into this document instead of a new
            // one.
            object target = WdMergeTarget.wdMergeTargetCurrent;
            object emptyValue = Missing.Value;

            // getBaselinePath is ignored here; Word merges path straight into the current
            // document.
            _doc.Merge(path, ref target, ref emptyValue, ref emptyValue, ref emptyValue);

            if (!review)
            {
                // With review true, the merged revisions stay as tracked changes for the user to
                // accept or reject.
                _doc.AcceptAllRevisions();
            }
        }

        public void Save()
        {
            _doc.Save();
        }

        /// <summary>
        /// exported is true when FullName is unchanged after SaveAs, which means a copy was written
        /// and the document kept its old path.
        /// </summary>
        public void SaveAs(string path, FileExtensionFilter extension, out bool exported)
        {
            int format = WordDocument.DefaultSaveFormat;
            if (extension != null)
            {
                // Example: {"docx"} gives "docx" and wdFormatXMLDocument, while {"doc","docx"}
                // gives "doc,docx", which misses and keeps the default.
                string key = string.Join(",", extension.Extensions);
                if (WordDocument.SaveFormats.ContainsKey(key))
                {
                    format = WordDocument.SaveFormats[key];
                }
            }
            // Read before SaveAs, because SaveAs may repoint FullName to the new file.
            string oldpath = _doc.FullName;
            object fileName = path;
            object fileType = format;
            object missingValue = System.Reflection.Missing.Value;
            // Passed as LockComments, the third SaveAs argument; every slot after it is left as
            // Missing.
            object lockComments = false;

            _doc.SaveAs(ref fileName, ref fileType, ref lockComments, 
                ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                ref missingValue, ref missingValue, ref missingValue, ref missingValue, 
                ref missingValue);

            exported = (_doc.FullName == oldpath);
        }

        #endregion
    }
}
