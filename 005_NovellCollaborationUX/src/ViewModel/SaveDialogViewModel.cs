/*
 * Keeps the save dialog's state in dependency properties for binding. Choosing an account calls
 * ReadLocations, which resets the list to a loading placeholder and, on _background, connects and
 * fetches the default save locations; OnReadLocationsComplete then builds the list and sets
 * Provider only on success. The file name and filter are set together through InitialFileName, and
 * ResultFileName combines them into the name to save under. SetBrowseLocation adds folders chosen
 * elsewhere into the same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

using Novell.Collaboration.Core;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel.SaveLocation;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// State of SaveDialog: the account, the location list (the source document's folder, recent
  /// places, the provider's default save locations, then Browse), the file name with its extension
  /// filter, and the optional title and description.
  /// </summary>
  public class SaveDialogViewModel : DependencyObject
  {
    protected ICollection<OnDemandProvider> _providers;
    protected FileExtensionFilter[] _extensions;
    protected RecentActivityManager _recentMgr;
    protected Provider _srcProvider;
    protected Document _srcDocument;
    protected BackgroundTaskQueue _background = new BackgroundTaskQueue();

    public SaveDialogViewModel(ICollection<OnDemandProvider> providers, FileExtensionFilter[] extensions, RecentActivityManager recentMgr, Provider srcProvider, Document srcDocument, string filename)
    {
      _providers = providers;
      _extensions = (extensions != null && extensions.Length > 0) ? extensions : FileExtensionFilterImpl.Default;
      _recentMgr = recentMgr;
      _srcProvider = srcProvider;
      _srcDocument = srcDocument;

      // InitialFileName searches _extensions for the file's extension, so it runs only after the
      // fields are assigned.
      InitialFileName = filename;
      // The source document's account is preferred, then the last account from the recent manager,
      // then the first provider. Unlike the open dialog, this never records the account as the
      // last one.
      string accountId = (srcProvider != null) ? srcProvider.Account.Id : ((recentMgr != null) ? recentMgr.LastAccount : null);
      // With no providers the value stays null, no change callback runs and Locations stays null
      // rather than holding the placeholder.
      SelectedAccount = providers.FirstOrDefault(p => p.Account.Id == accountId) ?? providers.FirstOrDefault();
    }

    public ICollection<OnDemandProvider> Accounts { get { return _providers; } }
    public FileExtensionFilter[] Extensions { get { return _extensions; } }

    public RecentActivityManager RecentManager
    {
      get { return _recentMgr; }
      // Replacing the manager affects only location lists built after the change.
      set { _recentMgr = value; }
    }

    #region Account and Provider

    public static DependencyProperty SelectedAccountProperty = DependencyProperty.Register("SelectedAccount",
      typeof(OnDemandProvider), typeof(SaveDialogViewModel), new PropertyMetadata(null, OnSelectedAccountChanged));

    public OnDemandProvider SelectedAccount
    {
      get { return (OnDemandProvider)GetValue(SelectedAccountProperty); }
      set { SetValue(SelectedAccountProperty, value); }
    }

    public static DependencyPropertyKey ProviderProperty = DependencyProperty.RegisterReadOnly("Provider",
      typeof(Provider), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public Provider Provider
    {
      get { return (Provider)GetValue(ProviderProperty.DependencyProperty); }
      private set { SetValue(ProviderProperty, value); }
    }

    private static void OnSelectedAccountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((SaveDialogViewModel)obj).ReadLocations(e.NewValue as OnDemandProvider);
    }

    #endregion

    #region Locations

    public static DependencyPropertyKey LocationsProperty = DependencyProperty.RegisterReadOnly("Locations",
      typeof(List<LocationItem>), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public List<LocationItem> Locations
    {
      get { return (List<LocationItem>)GetValue(LocationsProperty.DependencyProperty); }
      private set { SetValue(LocationsProperty, value); }
    }

    public static DependencyProperty LocationProperty = DependencyProperty.Register("Location",
      typeof(LocationItem), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public LocationItem Location
    {
      get { return (LocationItem)GetValue(LocationProperty); }
      set { SetValue(LocationProperty, value); }
    }

    public static DependencyPropertyKey LocationsErrorProperty = DependencyProperty.RegisterReadOnly("LocationsError",
      typeof(string), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public string LocationsError
    {
      get { return (string)GetValue(LocationsErrorProperty.DependencyProperty); }
      private set { SetValue(LocationsErrorProperty, value); }
    }

    /// <summary>
    /// Connects and reads the default save locations in the background; the list holds a loading
    /// placeholder meanwhile, and only Browse after a failure.
    /// </summary>
    protected void ReadLocations(OnDemandProvider account)
    {
      // Provider is cleared so nothing uses the previous account's provider while the new list
      // loads; a null account leaves just the placeholder.
      Provider = null;
      LocationsError = null;
      Locations = new List<LocationItem>() { new LoadingLocationItem() };
      Location = null;
      if (account == null)
        return;

      // Both connecting and GetDefaultSaveLocations run on the background queue, so an exception
      // from either arrives as e.Error. The provider travels with the folders in the pair because
      // it is only obtained inside the background work.
      _background.Run(new DelegateBackgroundTask(() =>
        {
          Provider provider = account.Provider;
          return new KeyValuePair<Provider, ICollection<Folder>>(provider, provider.GetDefaultSaveLocations());
        }, this, OnReadLocationsComplete));
    }

    private void OnReadLocationsComplete(RunWorkerCompletedEventArgs e)
    {
      List<LocationItem> locations = new List<LocationItem>();
      // On failure or cancellation the placeholder is replaced by an empty list with no Browse
      // entry, and Provider stays null.
      if (e.Error != null || e.Cancelled)
      {
        LocationsError = Properties.Resources.Err_Reading_Save_Locations;
        Locations = locations;
        return;
      }

      KeyValuePair<Provider, ICollection<Folder>> result = (KeyValuePair<Provider, ICollection<Folder>>)e.Result;
      Provider provider = result.Key;
      // The source document's folder comes first, and only when its account id matches the account
      // just read.
      if (_srcDocument != null && _srcDocument.Location != null && _srcProvider != null && _srcProvider.Account.Id == provider.Account.Id)
        locations.Add(new PlainLocationItem(_srcDocument.Location, LocationCategory.Recent));
      if (_recentMgr != null)
      {
        // Recent places whose id is already listed are skipped, such as the source folder when it
        // is also recent.
        foreach (RecentLocation recent in _recentMgr.Locations.ForProvider(provider))
        {
          if (!locations.Any(l => l.Location.Id == recent.Id))
            locations.Add(new PlainLocationItem(new LocationImpl(recent.Id, recent.Name), LocationCategory.Recent));
        }
      }
      // One dictionary is shared by every FolderLocationItem of this read; the default locations
      // are added without checking for ids already listed.
      Dictionary<string, LocationCategory> categories = new Dictionary<string, LocationCategory>();
      foreach (Folder folder in result.Value)
        locations.Add(new FolderLocationItem(folder, categories));
      // Browse is added last on every successful read, which SetBrowseLocation relies on when
      // inserting.
      locations.Add(new BrowseLocation());

      // Provider is published only here, after a successful read.
      Provider = provider;
      Locations = locations;
      // Index 0 exists because Browse is always added; with no other entries Browse itself is
      // selected.
      Location = locations[0];
    }

    /// <summary>
    /// Puts a folder picked through Browse before the Browse entry and selects it.
    /// </summary>
    public void SetBrowseLocation(Provider provider, Novell.Collaboration.Model.Location location)
    {
      if (location == null)
        return;
      // A copy is assigned instead of changing the current list, since setting the same list
      // reference would not change the dependency property or notify bindings.
      List<LocationItem> locations = new List<LocationItem>(Locations);
      LocationItem item = new PlainLocationItem(location, LocationCategory.Other);
      // Inserting at Count - 1 lands just before Browse: for [A, B, Browse], index 2 gives [A, B,
      // new, Browse]; Math.Max keeps the index at 0 for an empty list.
      locations.Insert(Math.Max(0, locations.Count - 1), item);
      Locations = locations;
      Location = item;
    }

    #endregion

    #region File Name and Properties

    public static DependencyProperty FileNameProperty = DependencyProperty.Register("FileName",
      typeof(string), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public string FileName
    {
      get { return (string)GetValue(FileNameProperty); }
      set { SetValue(FileNameProperty, value); }
    }

    /// <summary>
    /// Sets the name and picks the filter that holds its extension.
    /// </summary>
    public string InitialFileName
    {
      set
      {
        // Example: "C:\Docs\report.DOCX" gives FileName "report.DOCX" and extension "DOCX", which
        // matches a filter listing "docx" since case is ignored; no extension or no matching
        // filter falls back to the first filter.
        FileName = (value != null) ? Path.GetFileName(value) : null;
        string ext = (value != null) ? Path.GetExtension(value).TrimStart('.') : "";
        ExtensionFilter = _extensions.FirstOrDefault(f => f.Extensions.Any(x => String.Equals(x, ext, StringComparison.OrdinalIgnoreCase)))
          ?? _extensions[0];
      }
    }

    /// <summary>
    /// The name with the filter's first extension added when it has none of the filter's
    /// extensions; "All files" leaves it as typed.
    /// </summary>
    public string ResultFileName
    {
      get
      {
        // A blank name trims to an empty string and is returned as is.
        string name = (FileName != null) ? FileName.Trim() : null;
        FileExtensionFilter filter = ExtensionFilter;
        if (String.IsNullOrEmpty(name) || filter == null || FileExtensionFilterImpl.IsAllFiles(filter))
          return name;
        string ext = Path.GetExtension(name).TrimStart('.');
        if (filter.Extensions.Any(x => String.Equals(x, ext, StringComparison.OrdinalIgnoreCase)))
          return name;
        // Examples with the filter extensions "doc" and "docx": "notes" becomes "notes.doc",
        // "notes.DOCX" stays, and "notes.txt" becomes "notes.txt.doc".
        return name + "." + filter.Extensions[0];
      }
    }

    /// <summary>
    /// No change callback: choosing another filter does not rename FileName; only ResultFileName
    /// applies it.
    /// </summary>
    public static DependencyProperty ExtensionFilterProperty = DependencyProperty.Register("ExtensionFilter",
      typeof(FileExtensionFilter), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public FileExtensionFilter ExtensionFilter
    {
      get { return (FileExtensionFilter)GetValue(ExtensionFilterProperty); }
      set { SetValue(ExtensionFilterProperty, value); }
    }

    public static DependencyProperty TitleProperty = DependencyProperty.Register("Title",
      typeof(string), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    public static DependencyProperty DescriptionProperty = DependencyProperty.Register("Description",
      typeof(string), typeof(SaveDialogViewModel), new PropertyMetadata(null));

    public string Description
    {
      get { return (string)GetValue(DescriptionProperty); }
      set { SetValue(DescriptionProperty, value); }
    }

    #endregion
  }
}
