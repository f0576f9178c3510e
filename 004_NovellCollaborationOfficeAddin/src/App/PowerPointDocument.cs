/*
 * Wraps a PowerPoint interop Presentation behind the OfficeDocument contract, so callers can read
 * its state and save, export, merge or close it without PowerPoint-specific calls. A static table,
 * built on first use, maps extension keys to PpSaveAsFileType values. SaveAs joins the chosen
 * filter's extensions with commas to look up that table and falls back to the Open XML
 * presentation format. Merge ends any open merge review before merging against a baseline. Unless
 * review is requested, it then accepts everything and ends the review. Compare is not supported
 * and throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.OfficeAddin.App
{
    class PowerPointDocument : OfficeDocument
    {
        /// <summary>
        /// Fallback used by SaveAs when no filter is given or the filter's joined extensions match
        /// no key.
        /// </summary>
        public const int DefaultSaveFormat = (int)PpSaveAsFileType.ppSaveAsOpenXMLPresentation;
        /// <summary>
        /// Stays null until SaveFormats is first read, then one instance is shared by every
        /// PowerPointDocument.
        /// </summary>
        protected static Dictionary<string, int> _saveformats;

        /// <summary>
        /// The wrapped presentation; every member except Compare reads from it or acts on it
        /// directly.
        /// </summary>
        protected Presentation _doc;

        /// <summary>
        /// Keys are extension lists joined by commas in filter order, so "htm,html" matches only a
        /// filter listing exactly htm then html; a filter listing html alone finds no entry.
        /// </summary>
        public static Dictionary<string, int> SaveFormats
        {
            get
            {
                if (_saveformats == null)
                {
                    _saveformats = new Dictionary<string, int>();
                    _saveformats.Add("ppt", (int)PpSaveAsFileType.ppSaveAsPresentation);
                    _saveformats.Add("pot", (int)PpSaveAsFileType.ppSaveAsTemplate);
                    _saveformats.Add("rtf", (int)PpSaveAsFileType.ppSaveAsRTF);
                    _saveformats.Add("pps", (int)PpSaveAsFileType.ppSaveAsShow);
                    _saveformats.Add("ppa", (int)PpSaveAsFileType.ppSaveAsAddIn);
                    _saveformats.Add("htm,html", (int)PpSaveAsFileType.ppSaveAsHTML);
                    _saveformats.Add("wmf", (int)PpSaveAsFileType.ppSaveAsMetaFile);
                    _saveformats.Add("gif", (int)PpSaveAsFileType.ppSaveAsGIF);
                    _saveformats.Add("jpg", (int)PpSaveAsFileType.ppSaveAsJPG);
                    _saveformats.Add("png", (int)PpSaveAsFileType.ppSaveAsPNG);
                    _saveformats.Add("bmp", (int)PpSaveAsFileType.ppSaveAsBMP);
                    _saveformats.Add("mht,mhtml", (int)PpSaveAsFileType.ppSaveAsWebArchive);
                    _saveformats.Add("tif", (int)PpSaveAsFileType.ppSaveAsTIF);
                    _saveformats.Add("emf", (int)PpSaveAsFileType.ppSaveAsEMF);
                    _saveformats.Add("pptx", (int)PpSaveAsFileType.ppSaveAsOpenXMLPresentation);
                    _saveformats.Add("pptm", (int)PpSaveAsFileType.ppSaveAsOpenXMLPresentationMacroEnabled);
                    _saveformats.Add("potx", (int)PpSaveAsFileType.ppSaveAsOpenXMLTemplate);
                    _saveformats.Add("potm", (int)PpSaveAsFileType.ppSaveAsOpenXMLTemplateMacroEnabled);
                    _saveformats.Add("ppsx", (int)PpSaveAsFileType.ppSaveAsOpenXMLShow);
                    _saveformats.Add("ppsm", (int)PpSaveAsFileType.ppSaveAsOpenXMLShowMacroEnabled);
                    _saveformats.Add("ppam", (int)PpSaveAsFileType.ppSaveAsOpenXMLAddin);
                    _saveformats.Add("thmx", (int)PpSaveAsFileType.ppSaveAsOpenXMLTheme);
                    _saveformats.Add("pdf", (int)PpSaveAsFileType.ppSaveAsPDF);
                    _saveformats.Add("xps", (int)PpSaveAsFileType.ppSaveAsXPS);
                    _saveformats.Add("xml", (int)PpSaveAsFileType.ppSaveAsXMLPresentation);
                    _saveformats.Add("odp", (int)PpSaveAsFileType.ppSaveAsOpenDocumentPresentation);
                    _saveformats.Add("wmv", (int)PpSaveAsFileType.ppSaveAsWMV);
                }
                return _saveformats;
            }
        }

        /// <summary>
        /// The presentation is stored without checking; a null value only fails later, when a
        /// member dereferences _doc.
        /// </summary>
        public PowerPointDocument(Presentation doc)
        {
            _doc = doc;
        }

        #region IOfficeDocument Members

        public bool CanCompare
        {
            // PowerPoint does not support document compare.
            get { return false; }
        }

        /// <summary>
        /// The version comes from the running application rather than from the file, so the same
        /// presentation can report differently on different hosts.
        /// </summary>
        public bool CanMerge
        {
            // Merge requires Office 2010 or newer.
            get { return BaseOfficeApp.IsVersionOffice2010OrNewer(_doc.Application.Version); }
        }

        public bool IsModified
        {
            // Saved is an MsoTriState, so any value other than msoTrue counts as modified.
            get { return _doc.Saved != Microsoft.Office.Core.MsoTriState.msoTrue; }
        }

        public string FullPath
        {
            get { return _doc.FullName; }
        }

        public string FileName
        {
            get { return _doc.Name; }
        }

        public void Close()
        {
            _doc.Close();
        }

        public void Compare(string path)
        {
            // CanCompare is always false here, so callers are expected to check it first; reaching
            // this always throws.
            throw new InvalidOperationException("Powerpoint does not support document compare");
        }

        /// <summary>
        /// When CanMerge is false, the call returns silently and leaves the presentation untouched.
        /// </summary>
        public void Merge(string path, bool review, Func<string> getBaselinePath)
        {
            if (CanMerge)
            {
                // Without a callback, the presentation's own current path is used as the baseline.
                string baseline = (getBaselinePath != null)
                    ? getBaselinePath()
                    : _doc.FullName;

                // A merge review left open from an earlier merge is ended first, so the new merge
                // starts outside merge mode.
                if (_doc.InMergeMode)
                {
                    _doc.EndReview();
                }

                // path supplies the other revision, and baseline supplies the common starting
                // version both are compared against.
                _doc.MergeWithBaseline(path, baseline);

                // With review true, the presentation stays in merge mode for the user to walk
                // through. InMergeMode is checked again because the merge may not have entered it.
                if (!review && _doc.InMergeMode)
                {
                    // Accept changes made from check-out, end the current merge review 
                    _doc.AcceptAll();
                    _doc.EndReview();
                }
		    }
        }

        public void Save()
        {
            _doc.Save();
        }

        /// <summary>
        /// exported is true when FullName is unchanged after SaveAs, meaning a copy was written
        /// while the presentation kept its old path. For example, C:\a.pptx before and still
        /// C:\a.pptx after gives true; a FullName now equal to path gives false.
        /// </summary>
        public void SaveAs(string path, FileExtensionFilter extension, out bool exported)
        {
            int format = PowerPointDocument.DefaultSaveFormat;
            if (extension != null)
            {
                // Example: Extensions {"mht","mhtml"} give key "mht,mhtml" and ppSaveAsWebArchive,
                // while {"xyz"} misses and keeps DefaultSaveFormat.
                string key = string.Join(",", extension.Extensions);
                if (PowerPointDocument.SaveFormats.ContainsKey(key))
                {
                    format = PowerPointDocument.SaveFormats[key];
                }
            }
            // Read before SaveAs, because SaveAs may repoint FullName to the new file.
            string oldpath = _doc.FullName;
            _doc.SaveAs(path, (PpSaveAsFileType)format);

            exported = (_doc.FullName == oldpath);
        }

        #endregion
    }
}
