/*
 * Mutable Location whose ContextName falls back to Name while no context is set. The shorter
 * constructors chain to the three-argument one and leave the missing values null.
 */
namespace Novell.Collaboration.Model.Impl
{
	public class LocationImpl : Location
	{
		protected string _id;
		protected string _name;
		protected string _context;
		
		public LocationImpl()
			: this( null, null, null ) {}

		public LocationImpl( string id )
			: this( id, null, null ) {}

		public LocationImpl( string id, string name )
			: this( id, name, null ) {}

		public LocationImpl( string id, string name, string context )
		{
			_id = id;
			_name = name;
			_context = context;
		}
		
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}
	
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		public string ContextName
		{
			get
			{
				// For example, new LocationImpl("7", "Reports") gives a ContextName of "Reports";
				// setting ContextName to null restores that fallback.
				if ( _context == null )
					return _name;
				else
					return _context;
			}

			set { _context = value; }
		}
	}
}
