/*
 * Saves a local file to a provider in the background and keeps an on-disk pending record for each
 * upload. SaveFile writes a manifest and a snapshot through PendingUpload, then UploadFile queues
 * the work on the thread pool. The worker runs uploads for the same pending key one at a time,
 * raises UploadStarted, calls the provider and raises UploadComplete. After that it deletes the
 * snapshot on success, or keeps the record in _pending on failure. The constructor loads records
 * already on disk into _pending, and UploadPending can retry them or DeletePending can discard
 * them.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using log4net;

namespace Novell.Collaboration.Core.Files
{
  public class UploadManager
  {
    public delegate void PendingEventHandler(PendingEventArgs e);
    public delegate void UploadEventHandler(UploadEventArgs e);

    protected static ILog _log = LogManager.GetLogger(typeof(UploadManager));
    public static string SUBDIRECTORY = "Upload";
    /// <summary>
    /// One lock object per pending key, created on first use and never removed, so two uploads of
    /// the same document run one after the other.
    /// </summary>
    protected ConcurrentDictionary<string /* pendingkey */, object> _uploadLocks = new ConcurrentDictionary<string, object>();

    #region Construction

    protected string _hostapp;
    protected string _basepath;
    protected ConcurrentDictionary<string /* pendingkey */, PendingUpload> _pending;

    public UploadManager(string hostapp)
    {
      _basepath = Path.Combine(AppFiles.Data, SUBDIRECTORY);

      _hostapp = hostapp;
      // Loads the table with whatever PendingUpload.ScanForPending finds under the base path for
      // this host application, so records left from an earlier run can be listed and retried.
      _pending = new ConcurrentDictionary<string, PendingUpload>(PendingUpload.ScanForPending(_basepath, _hostapp));
    }

    #endregion

    #region Public Interfaces

    public string BasePath { get { return _basepath; } }
    public string HostApplication { get { return _hostapp; } }

    public System.Collections.Generic.ICollection<PendingUpload> Pending
    {
      // ConcurrentDictionary.Values returns a point-in-time copy, so later adds or removals do not
      // show up in it.
      get { return _pending.Values; }
    }

    public bool IsPending(string accountId, string docId, out PendingUpload upload)
    {
      return _pending.TryGetValue(PendingUpload.BuildKey(accountId, docId), out upload);
    }

    public event UploadEventHandler UploadStarted;
    public event UploadEventHandler UploadComplete;
    public event PendingEventHandler PendingChanged;

    public void SaveFile(Provider provider, Document doc, string filePath)
    {
      // Capture the file in a snapshot

      var info = new FileInfo(filePath);

      if (info.Exists)
      {
        var upload = new PendingUpload(_hostapp, _basepath, provider, doc);
        try
        {
          // The manifest is written before the snapshot; if writing it fails, the error is logged
          // and thrown again and nothing is queued.
          upload.WriteManifest();
        }
        catch (Exception e)
        {
          _log.Error("Error writing the upload manifest", e);

          throw (e);
        }

        // The worker uploads this snapshot copy rather than filePath, so later edits to the
        // original file do not change what is sent.
        upload.SnapshotFile(info.FullName);

        UploadFile(provider, doc, upload);
      } else
      {
        throw new FileNotFoundException("Unable to locate file to save", filePath);
      }
    }

    protected void UploadFile(Provider provider, Document doc, PendingUpload upload)
    {
      var args = new SaveFileArgs()
      {
        UploadManager = this,
        Provider = provider,
        Document = doc,
        Upload = upload,
        UploadStarted = UploadStarted,
        UploadComplete = UploadComplete,
        PendingChanged = PendingChanged
      };
      // The event delegates are captured at this point, so handlers subscribed after this call are
      // not raised for this upload.
      System.Threading.ThreadPool.QueueUserWorkItem(SaveFileAsync, args);
    }

    protected static void SaveFileAsync(object state)
    {
      var args = state as SaveFileArgs;
      // QueueUserWorkItem passes a single object, so this static entry point unpacks it and hands
      // the work to the owning instance.
      args.UploadManager.SaveFileAsync(args);
    }

    private void SaveFileAsync(SaveFileArgs args)
    {
      var provider = args.Provider;
      var doc = args.Document;
      var upload = args.Upload;

      object uploadLock = _uploadLocks.GetOrAdd(upload.Key, k => { return new object(); });
      lock (uploadLock)
      {
        {
        // UploadStarted runs inside the per-key lock, so a slow handler delays any queued upload
        // of the same document.
        if (args.UploadStarted != null)
          args.UploadStarted(new UploadEventArgs(provider, doc, upload));


        UploadEventArgs results = null;
        try
        {
          provider.SaveFile(doc.Id, upload.FilePath, doc.VersionKey);

          // The document is fetched again after saving so that UploadComplete can report its new
          // state on the server.
          var updated = provider.GetDocument(doc.Id);
          results = new UploadEventArgs(provider, doc, upload, updated);
        } 
        catch (Exception e)
        {
          var err = string.Format("Error saving document '{0}'", doc.Filename);
          // A DocumentModifiedException is logged only as a warning. Any exception becomes the
          // Error of the completion args instead of leaving the worker thread.
          if (e is DocumentModifiedException)
            _log.Warn(err, e);
          else
            _log.Error(err, e);

          results = new UploadEventArgs(provider, doc, upload, e);
        }

        if (args.UploadComplete != null)
          args.UploadComplete(results);

        // Clean up the pending upload and snapshot
        PendingUpload removed = null;
        PendingUpload updatedPendingUpload = null;

        // Drops any record for this key. A different instance with the same key has its files
        // deleted here, while this upload's own files are handled below.
        if (_pending.TryRemove(upload.Key, out removed) &&
          removed != upload)
        {
          removed.Delete();
        }

        if (results.Error != null)
        {
          // Item has been superceeded and can't be saved, leave this pending item
          _pending.AddOrUpdate(upload.Key, upload, (k, v) => { return upload; });

          // Deleted the removed item (already removed)
          updatedPendingUpload = upload;

        } else
        {
          // Remove the files
          upload.Delete();
        }

        // Alert on removal
        if ((updatedPendingUpload != null ||
           removed != null) &&
           updatedPendingUpload != removed &&
           args.PendingChanged != null)
        {
          // Raised only when the pending entry actually changed. A failed retry of the same stored
          // record gives updated == removed and no event; a first failure gives (upload, null); a
          // success after an earlier record gives (null, old).
          var eventargs = new PendingEventArgs(updatedPendingUpload, removed);
          args.PendingChanged(eventargs);
        }
      }
    }
    }

    public void DeletePending(PendingUpload pending)
    {
      // Remove the pending object
      PendingUpload removed = null;
      // The instance taken out of the table, which may differ from the argument, is the one whose
      // files are deleted; the event fires only when this call removed something.
      if (_pending.TryRemove(pending.Key, out removed))
      {
        // Remove the files
        removed.Delete();
      }

      // Event Notifications of Update
      PendingEventHandler notify = PendingChanged;
      if (removed != null && notify != null)
      {
        // Alert removed
        var args = new PendingEventArgs(null, removed);
        notify(args);

      }
    }

    public void UploadPending(IProviderSource providerSource, PendingUpload pending)
    {
      // If no provider is found for the account, the call does nothing.
      var provider = providerSource.ProviderFor(pending.Account);
      if (provider != null)
        UploadFile(provider, new PendingDocument(pending), pending);
    }

    #region Pending Events

    private class SaveFileArgs
    {
      public UploadManager UploadManager;

      public Provider Provider;
      public Document Document;
      public PendingUpload Upload;

      public UploadEventHandler UploadStarted;
      public UploadEventHandler UploadComplete;
      public PendingEventHandler PendingChanged;
    }

    #endregion

    #endregion
  }
}
