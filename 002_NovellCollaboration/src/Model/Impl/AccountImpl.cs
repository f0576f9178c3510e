/*
 * Base account that stores the connection details given to its constructor and leaves Connect to
 * subclasses. Id joins the escaped user name to the host of the URL. Name falls back to a
 * generated "type (user)" label when no name was given, and ToString shows that same Name. The
 * escape, unescape and name-generation helpers are public and static, so other code can build the
 * same strings without an account instance.
 */
using System;
using System.Text;

namespace Novell.Collaboration.Model.Impl
{
	public abstract class AccountImpl : Account
	{
		protected AccountType _type;
		protected string _url;
		protected string _username;
		protected string _password;
		protected string _name;
		protected bool _useDefaultWebProxy;
		
		public abstract Provider Connect();
		
		public AccountImpl( AccountType type, string name, string url, string username, string password, bool useDefaultWebProxy )
		{
			_type = type;
			_url = url;
			_name = name;
			_username = username;
			_password = password;
			_useDefaultWebProxy = useDefaultWebProxy;
		}
		
		/// <summary>
		/// Encodes the characters that would otherwise cause the url parser to
		/// blow up.
		/// </summary>
		/// <param name="username">Username to escape</param>
		/// <returns>Escaped username that can be safely plunked into a url</returns>
		public static string EscapeUserString( string username )
		{
			// Percent-escapes only the nine characters listed below and copies every other
			// character unchanged. For example, "jo@x" becomes "jo%40x". A null user name throws
			// as soon as the foreach loop starts.
			StringBuilder buf = new StringBuilder();
			
			foreach ( char ch in username )
			{
				switch ( ch )
				{
					case '#':
					case '%':
					case '@':
					case '[':
					case ']':
					case '^':
					case '`':
					case '{':
					case '}':
						buf.Append( Uri.HexEscape( ch ) );
						break;
					default:
						buf.Append( ch );
						break;
				}
			}
			
			return buf.ToString();
		}
		
		/// <summary>
		/// Uri.UnescapeDataString decodes every %XX sequence it finds. Because '%' itself is
		/// escaped by EscapeUserString, a user name round-trips back to its original text.
		/// </summary>
		public static string UnescapeUserString( string escaped )
		{
			return Uri.UnescapeDataString( escaped );
		}

		public string Id
		{
			get {
				string host = _url;
				try
				{
					Uri url = new Uri( _url );
					host = url.Host;
				
				}
				catch ( Exception /* ignore */ ) {}

				return string.Format( "{0}@{1}", EscapeUserString( _username ), host );
			}
		}

		public string Name
		{
			get { 
				// A null or empty name falls back to a generated label, so Name and ToString never
				// return empty text for an account built with a blank name.
				if ( _name == null || _name.Length <= 0 )
					return GenerateName();
				else
					return _name;
			}
		}
		
		protected string GenerateName()
		{
			return GenerateName( Type.Name, UserName );
		}
		
		/// <summary>
		/// Builds the label from the two strings; for example ("Docs", "jo") gives "Docs (jo)". A
		/// null or empty user name gives just the type name.
		/// </summary>
		public static string GenerateName( string acctType, string username )
		{
			if ( username != null && username.Length > 0 )
				return string.Format( "{0} ({1})", acctType, username );
			else
				return acctType;
		}
		
		public AccountType Type
		{
			get { return _type; }
		}

		public string Url
		{
			get { return _url; }
		}

		public string UserName
		{
			get { return _username; }
		}

		public string Password
		{
			get { return _password; }
		}

		public bool UseDefaultWebProxy
		{
			get { return _useDefaultWebProxy; }
		}
		
		public virtual Uri ConnectionUri
		{
			// Parses Url anew on each call, so a URL that is null or not absolute makes this
			// getter throw. Subclasses may override it.
			get { return new Uri( Url ); }
		}
		
		public override string ToString()
		{
			return Name;
		}
	}
}
