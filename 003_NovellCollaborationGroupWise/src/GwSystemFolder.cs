/*
 * Wraps a GroupWise system folder as a GwFolder and picks its icon from the folder type. A static
 * constructor fills one shared map from folder type to image URI. Image uses the map when the type
 * is set and listed, and otherwise falls back to the base folder's image.
 */
using System;
using System.Collections.Generic;

using Novell.Collaboration.GroupWise.Service;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.GroupWise
{
    internal class GwSystemFolder : GwFolder
    {
        /// <summary>
        /// Filled once in the static constructor and only read after that. A type that is not added
        /// here gets the base image.
        /// </summary>
        protected static Dictionary<FolderType, Uri> _imagemap;
        protected SystemFolder _sysfolder;

        static GwSystemFolder()
        {
            _imagemap = new Dictionary<FolderType, Uri>();
            _imagemap.Add(FolderType.Cabinet, new GwImageUri("folder_cabinet_closed.png"));
            _imagemap.Add(FolderType.Calendar, new GwImageUri("folder_calendar_closed.png"));
            _imagemap.Add(FolderType.Checklist, new GwImageUri("folder_checklist_open.png"));
            _imagemap.Add(FolderType.Contacts, new GwImageUri("folder_contacts_closed.png"));
            _imagemap.Add(FolderType.Documents, new GwImageUri("folder_documents_closed.png"));
            _imagemap.Add(FolderType.Draft, new GwImageUri("folder_work_closed.png"));
            _imagemap.Add(FolderType.JunkMail, new GwImageUri("junk_folder_closed.png"));
            _imagemap.Add(FolderType.Mailbox, new GwImageUri("folder_mailbox_closed.png"));
            _imagemap.Add(FolderType.Root, new GwImageUri("folder_user_open.png"));
            _imagemap.Add(FolderType.SentItems, new GwImageUri("folder_outbox_closed.png"));
            _imagemap.Add(FolderType.Trash, new GwImageUri("trash_empty.png"));
        }

        public GwSystemFolder(SystemFolder sysfolder) : base(sysfolder)
        {
            // Keeps the typed folder because Image needs its folderType, which the base class does
            // not expose.
            _sysfolder = sysfolder;
        }

        public override Uri Image
        {
            get
            {
                // folderType is used only when folderTypeSpecified is true. If the flag is not
                // set, the field holds just the enum default, which would select the wrong icon.
                if (_sysfolder.folderTypeSpecified && _imagemap.ContainsKey(_sysfolder.folderType)) {
                    return _imagemap[_sysfolder.folderType];
                }

                return base.Image;
            }
        }
    }
}
