/*
 * A fixed save-location entry in the Other category with the localized browse label and a folder
 * icon; its Location is null, unlike entries backed by a folder.
 */
using System;

namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
  class BrowseLocation : LocationItem
  {
    public LocationCategory Category
    {
      get
      {
        return LocationCategory.Other;
      }
    }
    
    public string Name
    {
      get
      {
        return Properties.Resources.SaveLocation_Browse;
      }
    }

    public Uri Image
    {
      get
      {
        return new Uri("Images/folder.png", UriKind.Relative);
      }
    }

    public Novell.Collaboration.Model.Location Location
    {
      get
      {
        return null;
      }
    }
  }
}
