using System;

namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
  /// <summary>
  /// Placeholder shown while a provider's save locations are read.
  /// </summary>
  class LoadingLocationItem : LocationItem
  {
    public LocationCategory Category { get { return LocationCategory.Other; } }

    public string Name { get { return Properties.Resources.FolderTree_Loading; } }

    public Uri Image { get { return null; } }

    public Novell.Collaboration.Model.Location Location { get { return null; } }
  }
}
