/*
 * Category whose id and name are fixed at construction. Subclasses must supply the Image URI.
 */
using System;

namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Default implementation of Category.
	/// </summary>
	public abstract class FolderCategoryImpl : FolderCategory
	{
		string _id;
		string _name;
		
		public FolderCategoryImpl( string id, string name )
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
		
		public abstract Uri Image { get; }
	}
}
