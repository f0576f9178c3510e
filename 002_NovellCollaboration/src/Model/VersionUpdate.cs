/*
 * Collects optional changes to a version. Each Is...Modified flag reports whether its value was
 * set, so an update can leave untouched fields alone.
 */
namespace Novell.Collaboration.Model
{
	public class VersionUpdate
	{
		protected TextContent _note;
		protected VersionStatus? _status = null;
		
		public VersionUpdate()
		{
		}
		
		public TextContent Note
		{
			get { return _note; }
			set { _note = value; }
		}

		public bool IsNoteModified
		{
			get { return (_note != null); }
		}
		
		public VersionStatus Status
		{
			// Reading Status before it has been set throws InvalidOperationException, because a
			// null nullable is cast to the enum; check IsStatusModified first.
			get { return (VersionStatus)_status; }
			set { _status = value; }
		}
		
		public bool IsStatusModified
		{
			get { return _status.HasValue; }
		}
	}
}
