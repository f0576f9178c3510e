/*
 * Builds a recent-location entry from the provider's account id, the location's id and context
 * name, and the access time.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Core.Recent
{
  public class RecentLocation : RecentItem
  {
    public RecentLocation()
    { }

    public RecentLocation(Provider provider, Location location, DateTime accessed) :
      base(provider.Account.Id, location.Id, location.ContextName, accessed)
    { }
  }


}
