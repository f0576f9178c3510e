/*
 * Defers connecting an account until its Provider is first requested, then caches the connection.
 * It uses ConnectFunction when one is set, otherwise Account.Connect. A failure records the time,
 * rethrows, and leaves the provider unset, so the next access tries again.
 */
namespace Novell.Collaboration.Core
{
    using System;

    using Novell.Collaboration.Model;

    public class OnDemandProvider
    {
        protected Account _account;
        protected Provider _provider;
        protected Func<Account, Provider> _connect = null;

        /// <summary>
        /// Null when the last attempt succeeded or no attempt has been made.
        /// </summary>
        protected DateTime? _lastConnectionFailed = null;
        public OnDemandProvider(Account account)
        {
            _account = account;
            _provider = null;
        }

        public Account Account { get { return _account; } }
        public bool IsLoaded { get { return _provider != null; } }

        public bool LastConnectionFailed { get { return _lastConnectionFailed.HasValue; } }

        /// <summary>
        /// Reading Value throws InvalidOperationException when no failure is recorded, so check
        /// LastConnectionFailed first.
        /// </summary>
        public DateTime LastConnectionFailedAt { get { return _lastConnectionFailed.Value; } }

        public Func<Account, Provider> ConnectFunction { get { return _connect; } set { _connect = value; } }

        /// <summary>
        /// Gets the Provider, connecting the first time it is called
        /// </summary>
        public Provider Provider
        {
            get
            {
                // Locking on the account object lets only one thread at a time run the connection
                // attempt for that account.
                lock (_account)
                {
                    if (_provider == null)
                    {
                        try
                        {
                            if (_connect != null)
                            {
                                _provider = _connect(_account);
                            }
                            else
                            {
                                _provider = _account.Connect();
                            }

                            _lastConnectionFailed = null;
                        }
                        catch (Exception e)
                        {
                            _lastConnectionFailed = DateTime.Now;
                            throw e;
                        }
                    }
                }

                return _provider;
            }
        }
    }
}
