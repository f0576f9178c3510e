/*
 * A recent-location list with helpers that build entries from a provider and a location.
 */
using System;
using System.Collections.Generic;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Core.Recent
{
  public class RecentLocationCollection: RecentItemCollection<RecentLocation>
  {
    // Construct with a reference to the underlying RecentState
    internal RecentLocationCollection(List<RecentLocation> locations, int maxrecent)
      : base(locations, maxrecent)
    { }

    public void Add(Provider provider, Location location, DateTime accessed)
    {
      RecentLocation entry = new RecentLocation(provider, location, accessed);
      Add(entry);
    }

    public RecentLocation Update(Provider provider, Location location)
    {
      // The new entry exists only for its Key: if that key is present, it replaces the old entry
      // at the front with the current time; otherwise null is returned.
      return Update(new RecentLocation(provider, location, DateTime.Now));
    }

    public void Remove(Provider provider, Location location)
    {
      Remove(new RecentLocation(provider, location, DateTime.Now));
    }

    public List<RecentLocation> ForProvider(Provider provider)
    {
      if (provider == null)
        return new List<RecentLocation>();

      // Matches on the account id; FindAll returns a new list, so editing it does not change this
      // collection.
      return _items.FindAll( loc => loc.Provider == provider.Account.Id);
    }
    
  }

}
