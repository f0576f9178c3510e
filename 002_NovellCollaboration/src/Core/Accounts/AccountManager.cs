/*
 * Keeps a static registry of account types keyed by type id, and for each instance a cache of
 * stored accounts loaded from a credential store. The static Create and Validate look up a
 * registered type and hand the work to it. The store calls Create while listing, so types must be
 * registered before Accounts is first read. Add, Update and Remove write the store first, then
 * change the cached dictionary, then raise OnAccountAdded or OnAccountRemoved. DefaultAccountUrl
 * reads a machine-wide registry value once and caches it.
 */
namespace Novell.Collaboration.Core.Accounts
{
    using System.Collections.Generic;
    using Microsoft.Win32;
    using Model;
    using log4net;
    using System;

    public class AccountManager
    {
        public static int ACCOUNT_NAME_MAX_LENGTH = 126;
        public static string APP_REGISTRY_KEY = @"Software\Novell\Vibe Add-In";
        public static string DEFAULT_URL_REGISTRY_VALUE = @"Default Server URL";

        protected static Dictionary<string, AccountType> _types = new Dictionary<string, AccountType>();
        protected static AccountType _defaultType = null;
        protected static string _defaultUrl = null;
        
        public static void Register(AccountType type)
        {
            // Dictionary.Add throws ArgumentException when a type with the same Id is already
            // registered, so each id can be registered only once.
            _types.Add(type.Id, type);   
        }
        
        public static bool IsRegistered(string typeId)
        {
            return _types.ContainsKey(typeId);
        }

        public static ICollection<AccountType> Types 
        {
            get 
            { 
                return _types.Values; 
            }   
        }
        
        public static AccountType DefaultType 
        {
            set
            {
                if (!_types.ContainsKey(value.Id))
                    throw new System.ArgumentException(
                        "Failed to set default account type to unregistered type id: " + value.Id);
                _defaultType = value;
            }
            get
            {
                // With no explicit default, this falls back to whichever entry the dictionary
                // enumerates first; with no types registered it returns null.
                AccountType type = _defaultType;
                if ((type == null) && (_types.Count > 0))
                {
                    Dictionary<string, AccountType>.Enumerator first = _types.GetEnumerator();
                    first.MoveNext();
                    type = first.Current.Value;
                }
                return type;
            }                
        }
        
        public static string DefaultAccountUrl
        {
            // try to retrieve default Url from registry
            get
            {
                // The registry is read only on the first call. A missing key or value is cached as
                // an empty string, so later calls return "" without reading the registry again.
                if (_defaultUrl == null)
                {                    
                    // Opens HKEY_LOCAL_MACHINE through the 32-bit registry view, so on 64-bit
                    // Windows the key is looked up in the 32-bit location; the using blocks close
                    // both keys.
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    using (RegistryKey vibeKey = baseKey.OpenSubKey(APP_REGISTRY_KEY))
                    {
                        if (vibeKey != null)
                        {
                            _defaultUrl = (string)vibeKey.GetValue(DEFAULT_URL_REGISTRY_VALUE);                            
                        }
                    }
                    
                    if (_defaultUrl == null) 
                    {
                        _defaultUrl = "";
                    }
                }  
                return _defaultUrl;              
            }           
        }          

        public static Account Create(string typeId, string name, string url, string username,
            string password, bool useDefaultWebProxy)
        {
            Account account = null;
            AccountType type = null;

            // An unregistered id throws ArgumentException before any type is consulted. The
            // returned account is whatever the type's Create builds, and it is not added to any
            // manager.
            if (!_types.ContainsKey(typeId))
                throw new System.ArgumentException("Failed to create account with unregistered account type: " + typeId);
            type = _types[typeId];                           
            account = type.Create(name, url, username, password, useDefaultWebProxy);
                       
            return account;
        }

        public static void Validate(string typeId, string url, string username,
            string password, bool useDefaultWebProxy)
        {
            AccountType type = null;

            // Same lookup rule as Create; validation failures are whatever the type's Validate
            // throws.
            if (!_types.ContainsKey(typeId))
                throw new System.ArgumentException("Failed to validate account with invalid account type: " + typeId);
            type = _types[typeId];
            type.Validate(url, username, password, useDefaultWebProxy);
        }

        /// <summary>
        /// Each manager instance has its own store object and its own account cache.
        /// </summary>
        protected AccountStore _store = new CredApiAccountStore();
        /// <summary>
        /// Null until Accounts is first read, then keyed by Account.Id and kept in step with the
        /// store by Add, Update and Remove.
        /// </summary>
        protected Dictionary<string, Account> _accounts;
        
        public ICollection<Account> Accounts 
        {
            get
            {
                // The first read lists the store and fills the cache; later reads return the cache
                // without going back to the store. A duplicate Id among the listed accounts makes
                // Dictionary.Add throw.
                if (_accounts == null)
                {
                    _accounts = new Dictionary<string, Account>();
                    foreach (Account account in _store.List())
                    {
                        _accounts.Add(account.Id, account);
                    }
                }
                return _accounts.Values;
            }
        }

        public int Count
        {
            get
            {
                return Accounts.Count;
            }
        }

        public Account DefaultAccount
        {
            get
            {
                // Reading Accounts here also loads _accounts, which the next lines use directly;
                // the default is the first entry the dictionary enumerates.
                if (Accounts.Count <= 0)
                {
                    return null;
                }
                else
                {
                    Dictionary<string, Account>.Enumerator first = _accounts.GetEnumerator();
                    first.MoveNext();
                    return first.Current.Value;
                }
            }
        }

        public void Add(Account account)
        {
            // The store is written first. If it throws, the dictionary and listeners are left
            // untouched. Accounts loads the dictionary before the write, so the new account is
            // added to it once.
            _ = Accounts;
            _store.Write(account, null);            
            // Throws ArgumentException if an account with this Id is already cached.
            _accounts.Add(account.Id, account);
            if (OnAccountAdded != null)
            {
                OnAccountAdded(account);
            }
        }

        public void Update(Account old, Account updated)
        {
            // Loads the cache before the store write, as Add does.
            _ = Accounts;
            // The store receives the old account so it can drop the old entry when its key
            // changes; if the write throws, the cache and listeners are untouched.
            _store.Write(updated, old);       
            _accounts.Remove(old.Id);
            _accounts.Add(updated.Id, updated);
            // Listeners see the old account removed before the updated one is added, even when
            // both share an Id.
            if (OnAccountRemoved != null) {
                OnAccountRemoved(old);
            }
            if (OnAccountAdded != null)
            {                
                OnAccountAdded(updated);
            }            
        }

        public void Remove(Account account)
        {
            _ = Accounts;
            // A failed delete throws before the cache or listeners change.
            _store.Delete(account);            
            _accounts.Remove(account.Id);
            if (OnAccountRemoved != null)
            {
                OnAccountRemoved(account);
            }
        }

        /// <summary>
        /// Raised after both the store and the cache are updated; handlers run synchronously on the
        /// calling thread.
        /// </summary>
        public event AccountEventHandler OnAccountAdded;
        public event AccountEventHandler OnAccountRemoved;
    }
}
