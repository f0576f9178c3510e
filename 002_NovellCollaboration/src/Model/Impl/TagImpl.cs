/*
 * Immutable document tag. The single-string constructors use the text as both id and label, and
 * the copy constructor takes over another Tag's three values.
 */
namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Default implementation of a Tag on a document.
	/// </summary>
	public class TagImpl : Tag
	{
		protected string _id;
		protected string _label;
		protected bool _global;
		
		/// <summary>
		/// The source tag must be non-null, because its members are read in the chained call.
		/// </summary>
		public TagImpl( Tag tag )
			: this( tag.Id, tag.Label, tag.IsGlobal )
		{ }
		
		/// <summary>
		/// new TagImpl("Design") gives Id "Design", Label "Design" and IsGlobal false.
		/// </summary>
		public TagImpl( string tag )
			: this( tag, tag, false )
		{ }
		
		public TagImpl( string tag, bool global )
			: this( tag, tag, global )
		{ }
		
		public TagImpl( string id, string label, bool global )
		{
			_id = id;
			_label = label;
			_global = global;
		}
		
		public string Id
		{
			get { return _id; }
		}
		
		public string Label
		{
			get { return _label; }
		}
		
		public bool IsGlobal
		{
			get { return _global; }
		}
	}
}
