/*
 * Keeps an application's recent documents, recent locations and last used account, loaded lazily
 * from an AppDataRecentDocumentStore keyed by the app name. The two collections wrap the loaded
 * activity's own lists, so any change they report triggers a full Save of that activity. Adding a
 * document also records its location, which saves a second time.
 */
using System;
using System.Collections.Specialized;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Core.Recent
{
  public class RecentActivityManager
  {
    // Tweakable default value
    public static int DEFAULT_MAX_RECENT = 20;

    protected string _appname;
    protected int _maxrecent;
    protected RecentDocumentsCollection _documents;
    protected RecentLocationCollection _locations;

    protected RecentActivityStore _store = new AppDataRecentDocumentStore();
    protected RecentActivity _activity;

    public RecentActivityManager(string appname) :
      this(appname, DEFAULT_MAX_RECENT)
    { }

    public RecentActivityManager(string appname, int maxrecent)
    {
      _appname = appname;
      _maxrecent = maxrecent;
    }

    private RecentActivity Activity
    {
      get
      {
        if (_activity == null)
        {
          // Loaded only on first use; if the store has no entry, a fresh RecentActivity is used.
          _activity = _store.Load(_appname);
          if (_activity == null)
            _activity = new RecentActivity();
        }

        return _activity;
      }
    }

    /// <summary>
    /// Writes _activity as it stands, so it relies on Activity having loaded it first; every caller
    /// here goes through Activity before saving.
    /// </summary>
    private void Save()
    {
      // Save

      _store.Store(_appname, _activity);
    }


    public RecentDocumentsCollection Documents
    {
      get
      {
        if (_documents == null)
        {
          _documents = new RecentDocumentsCollection(Activity.Documents, _maxrecent);
          _documents.CollectionChanged += OnCollectionChanged;
          _documents.AddingDocument += OnAddingDocument;
        }
        return _documents;
      }
    }

    private void OnAddingDocument(Provider provider, DocumentBrief doc, DateTime accessed)
    {
      Locations.Add(provider, doc.Location, accessed);
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      Save();
    }

    public RecentLocationCollection Locations
    {
      get
      {
        if (_locations == null)
        {
          _locations = new RecentLocationCollection(Activity.Locations, _maxrecent);
          _locations.CollectionChanged += OnCollectionChanged;
        }

        return _locations;
      }
    }

    public string LastAccount
    {
      get
      {
        return Activity.LastAccount;
      }
      set
      {
        // Skips the write when the value is unchanged.
        if (Activity.LastAccount != value)
        {
          Activity.LastAccount = value;
          Save();
        }
      }
    }
  }


}
