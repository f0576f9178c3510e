/*
 * Settable DocumentBrief whose Title falls back to the file name until a title is set. Created and
 * Modified start out as the shared UserDateTimeImpl.Empty instance instead of null.
 */
using Novell.Collaboration.Properties;

namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Default implementation of DocumentBrief.
	/// </summary>
	public class DocumentBriefImpl : DocumentBrief
	{
		protected string _id;
		protected string _filename;
		protected string _title;
		protected Location _location;
		/// <summary>
		/// Every instance that never sets these shares the same Empty object, whose time was fixed
		/// when UserDateTimeImpl was first initialized.
		/// </summary>
		protected UserDateTime _created = UserDateTimeImpl.Empty;
		protected UserDateTime _modified = UserDateTimeImpl.Empty;
		
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		public string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}
		
		public string Title
		{
			get {
				// Only null falls back to the file name; an empty title string is returned as it
				// is.
				if ( _title == null )
					return _filename;
				else
					return _title;
			}
			set { _title = value; }
		}
		
		public Location Location
		{
			get { return _location; }
			set { _location = value; }
		}
		
		public UserDateTime Created
		{
			get { return _created; }
			set { _created = value; }
		}
		
		public UserDateTime Modified
		{
			get { return _modified; }
			set { _modified = value; }
		}
	}
}
