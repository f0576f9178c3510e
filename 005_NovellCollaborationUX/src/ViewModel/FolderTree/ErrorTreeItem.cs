using System;

using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
	/// <summary>
	/// Tree item in the Mail view folder tree that represents an error.
	/// </summary>
	internal class ErrorTreeItem : AbstractTreeItem
	{
		/// <summary>
		/// FolderId, Location and Children keep the base null, so this item has no children.
		/// </summary>
		protected string _name;
		protected string _tooltip;
		
		/// <summary>
		/// 	<see cref="ErrorTreeItem"/> constructor.
		/// </summary>
		public ErrorTreeItem() : base(false)
		{
			// With no text given, the localized error string is shown with no tooltip.
			_name = Resources.FolderTree_Error;
			_tooltip = null;
		}
		/// <summary>
		/// 	<see cref="ErrorTreeItem"/> constructor.
		/// </summary>
		/// <param name="name">the error text</param>
		public ErrorTreeItem(string name) : this(name, null) { }
		/// <summary>
		/// 	<see cref="ErrorTreeItem"/> constructor.
		/// </summary>
		/// <param name="name">the error text</param>
		/// <param name="tooltip">tooltip text</param>
		public ErrorTreeItem(string name, string tooltip) : base(false)
		{
			// Both values are kept as passed, null included.
			_name = name;
			_tooltip = tooltip;
		}
		
		/// <summary>
		/// 	<see cref="TreeItem.Name"/>
		/// </summary>
		public override string Name { get { return _name; } }
		/// <summary>
		/// 	<see cref="TreeItem.ToolTip"/>
		/// </summary>
		public override string ToolTip { get { return _tooltip; } }
		/// <summary>
		/// 	<see cref="TreeItem.Image"/>
		/// </summary>
		public override Uri Image { get { return new Uri("pack://application:,,,/Novell.Collaboration.UX;Component/Images/error.png"); } }
	}
}
