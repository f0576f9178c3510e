namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the current version of the server software does not provider the service
	/// being requested.
	/// </summary>
	public class UnsupportedVersionException : ServiceException
	{
		protected string _requiredVersion;
		protected string _actualVersion;
		
		/// <summary>
		/// The message embeds both versions, for example "Required: 3.0, Actual: 2.1".
		/// </summary>
		public UnsupportedVersionException( string requiredVersion, string actualVersion )
			: base( string.Format( "Server version is too old. Required: {0}, Actual: {1}", requiredVersion, actualVersion ) )
		{
			_requiredVersion = requiredVersion;
			_actualVersion = actualVersion;
		}
		
		public string RequiredVersion
		{
			get { return _requiredVersion; }
		}
		
		public string ActualVersion
		{
			get { return _actualVersion; }
		}
	}
}
