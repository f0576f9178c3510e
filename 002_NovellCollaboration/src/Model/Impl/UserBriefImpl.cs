namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Default implementation of a UserBrief.
	/// </summary>
	public class UserBriefImpl : UserBrief
	{
		protected string _id;
		protected string _name;
		
		/// <summary>
		/// A plain user name serves as both id and display name.
		/// </summary>
		public UserBriefImpl( string name )
			: this( name, name )
		{ }
		
		public UserBriefImpl( string id, string name )
		{
			_id = id;
			_name = name;
		}
		
		public string Id
		{
			get { return _id; }
		}
		
		public string Name
		{
			get { return _name; }
		}
	}
}
