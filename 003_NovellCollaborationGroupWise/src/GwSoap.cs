/*
 * Wraps one GroupWise SOAP binding so the rest of the program can make typed calls instead of
 * building requests. Each method fills a request object, sends it through the shared binding, and
 * turns a nonzero status code into a GroupWiseServiceException. Logout is the exception: it only
 * logs the failure. Login stores the returned session string on the binding, where later requests
 * from the same instance can use it. Cursor reads, streamed searches and version status changes
 * each have their own paging or event conventions.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using Novell.Collaboration.GroupWise.Service;
using Novell.Collaboration.Model.Exceptions;
using Version = Novell.Collaboration.GroupWise.Service.Version;
using Path = System.IO.Path;

using log4net;

namespace Novell.Collaboration.GroupWise
{
    internal class GwSoap
    {
        /// <summary>
        /// The only binding this instance uses, shared by every call. Login writes the session
        /// header onto it.
        /// </summary>
        private GroupWiseBinding _gw;

        public GwSoap(Uri uri)
        {
            _gw = new GroupWiseBinding();
            _gw.Url = uri.ToString();
        }

        /// <summary>
        /// Exposes the live binding rather than a copy, so anything done through it, such as
        /// changing the session, affects this wrapper too.
        /// </summary>
        public GroupWiseBinding Binding { get { return _gw; } }

        /// <summary>
        /// Sends the content as the request part with a checkIn event. Whatever part the server
        /// returns is discarded.
        /// </summary>
        public void CheckIn(string versionId, SignatureData content)
        {
            UpdateVersionStatus(versionId, VersionEventType.checkIn, content);
        }

        /// <summary>
        /// Sends no content and returns the part from the response.
        /// </summary>
        public SignatureData CheckOut(string versionId)
        {
            return UpdateVersionStatus(versionId, VersionEventType.checkOut);
        }

        /// <summary>
        /// The returned handle is what both ReadCursor overloads and DestroyCursor take.
        /// </summary>
        public int CreateCursor(string container, Filter filter)
        {
            var req = new createCursorRequest();
            req.container = container;
            req.filter = filter;
            var res = _gw.createCursorRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            return res.cursor;
        }

        /// <summary>
        /// The library is passed as the email field of a NameAndEmail. The new item's id comes back
        /// through CreateItem.
        /// </summary>
        public string CreateDocument(string library, string subject, string filename)
        {
            var doc = new Service.Document();
            // Only the extension is sent, without its dot: "report.odt" gives "odt". A filename
            // with no extension sends an empty extension.
            doc.filename = Path.GetExtension(filename).TrimStart('.');
            doc.subject = subject;
            doc.library = new NameAndEmail { email = library };
            return CreateItem(doc);
        }

        public string CreateItem(Item item)
        {
            var req = new createItemRequest { item = item };
            var res = _gw.createItemRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            // Only the first returned id is used. If the response lists no id, First throws.
            return res.id.First();
        }

        public void DestroyCursor(int cursor)
        {
            // The response status is not checked, so a failed destroy does not throw.
            _gw.destroyCursorRequest(new destroyCursorRequest { cursor = cursor });
        }

        /// <summary>
        /// Builds a version item for an existing document number and applies the same
        /// extension-only filename rule as CreateDocument.
        /// </summary>
        public string CreateVersion(string library, uint documentNumber, string filename)
        {
            var version = new Version();
            version.documentNumber = documentNumber;
            version.library = new NameAndEmail { email = library };
            version.filename = Path.GetExtension(filename).TrimStart('.');

            return CreateItem(version);
        }

        public IEnumerable<Folder> GetFolderList(string parent)
        {
            IEnumerable<Folder> folders = null;
            // A null parent is sent as "folders".
            var res = _gw.getFolderListRequest(new getFolderListRequest() { parent = parent ?? "folders" });
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            folders = res.folders;
            // A missing folder array becomes an empty list, so callers can enumerate the result
            // without a null check.
            if (folders == null) {
                folders = new List<Folder>();
            }

            return folders;
        }

        public Item GetItem(string id)
        {
            var req = new getItemRequest { id = id };
            var res = _gw.getItemRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            return res.item;
        }

        public IEnumerable<Item> GetItems(string container, Filter filter, int count)
        {
            var req = new getItemsRequest();
            req.container = container;
            req.filter = filter;
            req.count = count;

            var res = _gw.getItemsRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }

            // Like the folder and library lists, an empty result comes back as an empty list.
            return res.items ?? new Item[0];
        }

        public Item GetLibraryItem(string library, uint? docNum, string version)
        {
            var req = new getLibraryItemRequest();
            req.library = library;
            // The generated request sends documentNumber only when documentNumberSpecified is
            // true. A null docNum therefore leaves both unset, and no number is sent.
            if (docNum.HasValue) {
                req.documentNumber = docNum.Value;
                req.documentNumberSpecified = docNum.HasValue;
            }
            req.versionNumber = version;

            var res = _gw.getLibraryItemRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }

            return res.item;
        }

        public IEnumerable<Library> GetLibraryList()
        {
            IEnumerable<Library> libraries = null;
            var req = new getLibraryListRequest();

            var res = _gw.getLibraryListRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            libraries = res.libraries;
            if (libraries == null) {
                libraries = new List<Library>();
            }

            return libraries;
        }

        /// <summary>
        /// Authenticates with plain username and password. A null response or status raises a
        /// ServiceException, and a nonzero code raises a GroupWiseServiceException.
        /// </summary>
        public loginResponse Login(string username, string password)
        {
            loginResponse res = null;

            var req = new loginRequest();

            PlainText auth = new PlainText();
            auth.username = username;
            auth.password = password;
            req.auth = auth;

            res = _gw.loginRequest(req);
            if (res == null || res.status == null) {
                throw new ServiceException("Unexpected null returned from loginRequest");
            }
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            // The session header is a one-element Text array holding the session value. Each
            // successful login replaces the header.
            _gw.session = new @string();
            _gw.session.Text = new string[1];
            _gw.session.Text[0] = res.session;

            return res;
        }

        public void Logout()
        {
            // A failed logout is logged as a warning rather than thrown, so callers carry on.
            var res = _gw.logoutRequest(new logoutRequest());
            if (res.status.code != 0) {
                _log.Warn("Error logging out of GroupWise: " + res.status.description);
            }
        }

        /// <summary>
        /// Any of add, update or delete left out is sent as null in the ItemChanges.
        /// </summary>
        public void ModifyItem(string id, Item add = null, Item update = null, Item delete = null)
        {
            var changes = new ItemChanges() { add = add, update = update, delete = delete };
            ModifyItem(id, changes);
        }

        public void ModifyItem(string id, ItemChanges changes)
        {
            var req = new modifyItemRequest { id = id, updates = changes };
            var res = _gw.modifyItemRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
        }

        /// <summary>
        /// Reads from an existing cursor and returns the whole ItemList, offset and count included,
        /// rather than just the items.
        /// </summary>
        public ItemList ReadCursor(int cursor, string container, int count, bool forward = true, CursorSeek seek = CursorSeek.current)
        {
            var req = new readCursorRequest { container = container, cursor = cursor, forward = forward, position = seek, count = count };

            var res = _gw.readCursorRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            return res.items;
        }

        /// <summary>
        /// On the first call, pass a null cursor: a cursor is created from container and filter,
        /// and its handle is written back through ref for later calls to reuse. After each read,
        /// count and offset are overwritten with the values in the returned list.
        /// </summary>
        public IEnumerable<Item> ReadCursor(ref int? cursor, string container, Filter filter, ref int count, out int offset,
                                                             bool forward = true, CursorSeek seek = CursorSeek.current)
        {
            if (!cursor.HasValue) {
                cursor = CreateCursor(container, filter);
            }
            var itemlist = ReadCursor(cursor.Value, container, count, forward, seek);
            offset = itemlist.offset;
            count = itemlist.count;
            // A null item array becomes an empty array.
            return itemlist.item ?? new Item[0];
        }

        /// <summary>
        /// Pages a search by hit id: pass null to start, then pass back the lastHitId this method
        /// wrote.
        /// </summary>
        public IEnumerable<Item> StreamedSearch(string container, Filter filter, int count, ref string lastHitId)
        {
            IEnumerable<Item> items = null;
            var req = new streamedSearchRequest();
            req.container = container;
            req.filter = filter;
            req.count = count;
            req.lastHitId = lastHitId;

            var res = _gw.streamedSearchRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }
            // The hit id is kept only for a full page. For example, with count 100, 100 items plus
            // a hit id keep that id for the next call, while 40 items, no items or a missing id
            // set lastHitId to null, so a caller can stop when it reads null.
            if (res.items != null && res.items.Length == count && res.lastHitId != null) {
                lastHitId = res.lastHitId;
            } else {
                lastHitId = null;
            }
            items = res.items;
            if (items == null) {
                items = new List<Item>();
            }

            return items;
        }

        /// <summary>
        /// Shared by CheckIn, CheckOut and ViewDocument, which differ only in the event type and in
        /// whether content is sent. The part returned by the server is passed back to the caller.
        /// </summary>
        public SignatureData UpdateVersionStatus(string versionId, VersionEventType eventType, SignatureData content = null)
        {
            var req = new updateVersionStatusRequest();
            req.id = versionId;
            req.@event = eventType;
            req.part = content;

            var res = _gw.updateVersionStatusRequest(req);
            if (res.status.code != 0) {
                throw new GroupWiseServiceException(res.status);
            }

            return res.part;
        }

        public SignatureData ViewDocument(string versionId)
        {
            // Records a viewed event and returns the part the server sends back.
            return UpdateVersionStatus(versionId, VersionEventType.viewed);
        }

        /// <summary>
        /// Used only by Logout to report a failed logout.
        /// </summary>
        private static ILog _log = LogManager.GetLogger(typeof(GwSoap));
    }
}
