using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// The fields of AccountDialog. Validate checks them against the server through the account
  /// type's validation method on a background worker; the worker reports back on the thread that
  /// started it, so the dialog's bindings are only touched there.
  /// </summary>
  public class AccountViewModel : INotifyPropertyChanged
  {
    protected AccountType _type;
    protected string _name;
    protected string _url;
    protected string _userName;
    protected string _password;
    protected bool _useDefaultWebProxy = true;
    protected string _urlErrorText;
    protected string _loginErrorText;
    protected bool _isValidating;

    /// <summary>
    /// A null account starts a new one with the default type and server URL.
    /// </summary>
    public AccountViewModel(Account edit)
    {
      if (edit != null)
      {
        _type = AccountManager.Types.FirstOrDefault(t => t.Id == edit.Type.Id) ?? edit.Type;
        _name = edit.Name;
        _url = edit.Url;
        _userName = edit.UserName;
        _password = edit.Password;
        _useDefaultWebProxy = edit.UseDefaultWebProxy;
      }
      else
      {
        _type = AccountManager.DefaultType;
        _url = AccountManager.DefaultAccountUrl;
      }
    }

    public ICollection<AccountType> Types { get { return AccountManager.Types; } }

    public AccountType Type { get { return _type; } set { Set(ref _type, value, "Type"); } }
    public string Name { get { return _name; } set { Set(ref _name, value, "Name"); } }
    public string Url { get { return _url; } set { Set(ref _url, value, "Url"); } }
    public string UserName { get { return _userName; } set { Set(ref _userName, value, "UserName"); } }
    public string Password { get { return _password; } set { Set(ref _password, value, "Password"); } }
    public bool UseDefaultWebProxy { get { return _useDefaultWebProxy; } set { Set(ref _useDefaultWebProxy, value, "UseDefaultWebProxy"); } }

    /// <summary>
    /// Shown under the URL box while not null.
    /// </summary>
    public string UrlErrorText { get { return _urlErrorText; } set { Set(ref _urlErrorText, value, "UrlErrorText"); } }

    /// <summary>
    /// Shown under the user name box while not null.
    /// </summary>
    public string LoginErrorText { get { return _loginErrorText; } set { Set(ref _loginErrorText, value, "LoginErrorText"); } }

    public bool IsValidating { get { return _isValidating; } private set { Set(ref _isValidating, value, "IsValidating"); } }

    /// <summary>
    /// Calls valid once the server accepts the URL and credentials; otherwise sets UrlErrorText or
    /// LoginErrorText. An empty URL is refused without contacting the server, and a blank name
    /// takes the server's host name.
    /// </summary>
    public void Validate(Action valid)
    {
      UrlErrorText = null;
      LoginErrorText = null;

      if (_type == null || String.IsNullOrWhiteSpace(_url))
      {
        UrlErrorText = Resources.Err_Url_Format;
        return;
      }
      Url = _url.Trim();
      if (String.IsNullOrWhiteSpace(_name))
      {
        Uri uri;
        Name = Uri.TryCreate(_url, UriKind.Absolute, out uri) ? uri.Host : _url;
      }

      string typeId = _type.Id, url = _url, userName = _userName, password = _password;
      bool proxy = _useDefaultWebProxy;

      BackgroundWorker worker = new BackgroundWorker();
      worker.DoWork += (s, e) => AccountManager.Validate(typeId, url, userName, password, proxy);
      worker.RunWorkerCompleted += (s, e) =>
      {
        if (e.Error == null)
          valid();
        else
          ShowError(e.Error);
        IsValidating = false;
      };
      IsValidating = true;
      worker.RunWorkerAsync();
    }

    protected void ShowError(Exception error)
    {
      if (error is InvalidCredentialsException)
        LoginErrorText = Resources.Err_Invalid_Credentials;
      else if (error is SSLRequiredException)
        UrlErrorText = Resources.Err_Ssl_Required;
      else if (error is TimeSkewException)
        UrlErrorText = Resources.Err_Time_Skew;
      else if (error is UnsupportedVersionException)
        UrlErrorText = String.Format(Resources.Err_Unsupported_Version,
          ((UnsupportedVersionException)error).RequiredVersion, ((UnsupportedVersionException)error).ActualVersion);
      else if (error is UnlicensedUsageException)
        UrlErrorText = Resources.Err_Invalid_License;
      else if (error is UriFormatException)
        UrlErrorText = Resources.Err_Url_Format;
      else if (error is ServiceException && error.InnerException == null)
        // The server answered, refusing the login with its own message.
        LoginErrorText = String.IsNullOrEmpty(error.Message) ? Resources.Err_Invalid_Credentials : error.Message;
      else
        UrlErrorText = Resources.Err_Connection_Failed;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void Set<T>(ref T field, T value, string name)
    {
      if (!EqualityComparer<T>.Default.Equals(field, value))
      {
        field = value;
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
  }
}
