/*
 * Serializable copy of a document's id, version, version key and filename, taken when an upload is
 * staged and stored as attributes of the manifest's document element. The parameterless
 * constructor lets XmlSerializer rebuild it.
 */
namespace Novell.Collaboration.Core.Files
{
    using System;
    using System.Xml.Serialization;
    using Novell.Collaboration.Model;

    public class UploadDocument
    {
        protected string _id;
        protected string _version;
        protected string _versionKey;
        protected string _filename;

        public UploadDocument() { }
        /// <summary>
        /// Values are copied once here, so later changes to the Document do not reach the manifest.
        /// </summary>
        public UploadDocument(Document document)
        {
            _id = document.Id;
            _version = document.Version;
            _versionKey = document.VersionKey;
            _filename = document.Filename;
        }

        [XmlAttribute("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlAttribute("version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [XmlAttribute("versionkey")]
        public string VersionKey
        {
            get { return _versionKey; }
            set { _versionKey = value; }
        }

        [XmlAttribute("filename")]
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
    }
}
