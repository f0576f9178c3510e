/*
 * Keeps an observable account list in step with an AccountManager: each Add, Update and Remove
 * goes to the manager first, then to the list the UI binds to. If reading the manager's accounts
 * throws here, the list starts empty and the exception is kept for LoadAccountsFailed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel
{
  public class AccountsViewModel
  {
    protected AccountManager _acctMgr;
    protected ObservableCollection<Account> _accounts;
    protected Exception _loadError;

    public AccountsViewModel(AccountManager acctMgr)
    {
      _acctMgr = acctMgr;
      
      try
      {
        _accounts = new ObservableCollection<Account>(acctMgr.Accounts);
      }
      catch ( Exception e )
      {
        _accounts = new ObservableCollection<Account>();
        _loadError = e;
      }
    }

    public ObservableCollection<Account> Accounts
    {
      get { return _accounts; }
    }

    public bool LoadAccountsFailed
    {
      get { return _loadError != null; }
    }

    public void Add(Account acct)
    {
      _acctMgr.Add(acct);
      _accounts.Add(acct);
    }

    public void Update(Account edit, Account updated)
    {
      _acctMgr.Update(edit, updated);
      // If the manager call throws, the list is left alone; otherwise the updated account is
      // appended at the end rather than put in the edited one's place.
      _accounts.Remove(edit);
      _accounts.Add(updated);
    }

    public void Remove(Account acct)
    {
      _acctMgr.Remove(acct);
      _accounts.Remove(acct);
    }
  }
}
