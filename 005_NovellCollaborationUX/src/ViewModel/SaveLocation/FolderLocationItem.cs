/*
 * Presents a folder as a save-location entry, showing its ContextName and image and returning the
 * folder itself as Location. The category is fixed at construction from a map keyed by the
 * folder's category string.
 */
using System;
using System.Collections.Generic;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
  public class FolderLocationItem : LocationItem
  {
    public FolderLocationItem(Folder folder, Dictionary<string, LocationCategory> categories)
    {
      _folder = folder;

      // A null category or one missing from the map falls back to Personal; for example, a folder
      // whose category has no entry in categories is listed as Personal.
      if (_folder.Category == null || !categories.ContainsKey(_folder.Category))
      {
        _category = LocationCategory.Personal;
      }
      else
      {
        _category = categories[_folder.Category];
      }
    }

    public LocationCategory Category
    {
      get
      {
        return _category;
      }
    }
    
    public string Name
    {
      get
      {
        return _folder.ContextName;
      }
    }

    public Uri Image
    {
      get
      {
        return _folder.Image;
      }
    }
    
    public Location Location
    {
      get
      {
        return _folder;
      }
    }
    
    protected Folder _folder;
    protected LocationCategory _category;
  }
}
