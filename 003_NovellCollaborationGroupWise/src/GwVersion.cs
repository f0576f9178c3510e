/*
 * Presents a GroupWise document version through the model's Version interface. It holds the
 * identifier, the owning document and the version record. Properties read these on each access,
 * and Modified and Note build a new wrapper on every call. Status is the only property that needs
 * the owning document.
 */
using System;

using Version = Novell.Collaboration.GroupWise.Service.Version;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;

namespace Novell.Collaboration.GroupWise
{
    internal class GwVersion : Novell.Collaboration.Model.Version
    {
        protected GwDocumentId _id;
        protected Service.Document _doc;
        protected Version _ver;

        public GwVersion(GwDocumentId id, Service.Document doc, Version ver)
        {
            _id = id;
            _doc = doc;
            _ver = ver;
        }

        public string Id { get { return _id.ToString(); } }
        public string Version { get { return _ver.versionNumber.ToString(); } }
        /// <summary>
        /// Uses the version's creation time and creator. A missing creator shows as the unknown
        /// user.
        /// </summary>
        public UserDateTime Modified { get { return new GwUserDateTime(_ver.created, _ver.versionCreator); } }
        public long Size { get { return _ver.fileSize; } }
        public TextContent Note { get { return new PlainTextContent(_ver.versionDescription); } }
        public VersionStatus Status
        {
            get
            {
                // Only the document's official version counts as official; every other version,
                // including older ones, reports Draft.
                if (_ver.versionNumber == _doc.officialVersion) {
                    return VersionStatus.Official;
                }
                return VersionStatus.Draft;
            }
        }
    }
}
