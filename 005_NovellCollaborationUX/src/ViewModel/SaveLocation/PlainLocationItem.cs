using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
  /// <summary>
  /// Save location entry for a place known only by id and name: a recent place or a browsed folder.
  /// </summary>
  class PlainLocationItem : LocationItem
  {
    public PlainLocationItem(Location location, LocationCategory category)
    {
      _location = location;
      _category = category;
    }

    public LocationCategory Category { get { return _category; } }

    public string Name { get { return _location.ContextName ?? _location.Name; } }

    public Uri Image { get { return new Uri("pack://application:,,,/Novell.Collaboration.UX;Component/Images/folder.png"); } }

    public Location Location { get { return _location; } }

    protected Location _location;
    protected LocationCategory _category;
  }
}
