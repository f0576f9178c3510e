namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Mutable implementation of a Tag on a document.
	/// </summary>
	public class MutableTagImpl : Tag
	{
		/// <summary>
		/// Settable counterpart of TagImpl for building tags field by field.
		/// </summary>
		public MutableTagImpl()
		{
		}
		
		public string Id
		{
			get;
			set;
		}
		
		public string Label
		{
			get;
			set;
		}
		
		public bool IsGlobal
		{
			get;
			set;
		}
	}
}
