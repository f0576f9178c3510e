using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Threading;

using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
	/// <summary>
	/// Base class for <see cref="TreeItem"/>s that fires property changed
	/// events as well as providing default implementations for some <see cref="TreeItem"/>
	/// properties.
	/// </summary>
	public abstract class AbstractTreeItem : DispatcherObject, TreeItem, INotifyPropertyChanged
	{
		/// <summary>
		/// Assigning this directly skips OnExpanded and the IsExpanded change event; go through
		/// IsExpanded when either is needed.
		/// </summary>
		protected bool _expanded;
		
		/// <summary>
		/// <see cref="AbstractTreeItem"/> constructor.
		/// </summary>
		/// <param name="expanded">if this item is initially expanded</param>
		public AbstractTreeItem(bool expanded = false)
		{
			// Initial state is stored without calling OnExpanded or raising PropertyChanged.
			_expanded = expanded;
		}
		
		/// <summary>
		/// 	<see cref="TreeItem.Name"/>
		/// </summary>
		public abstract string Name { get; }
		/// <summary>
		/// 	<see cref="TreeItem.FolderId"/>
		/// </summary>
		public virtual string FolderId { get { return null; } }
		/// <summary>
		/// 	<see cref="TreeItem.Location"/>
		/// </summary>
		public virtual Location Location { get { return null; } }
		/// <summary>
		/// 	<see cref="TreeItem.ToolTip"/>
		/// </summary>
		public virtual string ToolTip { get { return null; } }
		/// <summary>
		/// 	<see cref="TreeItem.Image"/>
		/// </summary>
		public virtual Uri Image { get { return new Uri("pack://application:,,,/Novell.Collaboration.UX;Component/Images/folder.png"); } }
		/// <summary>
		/// 	<see cref="TreeItem.IsExpanded"/>
		/// </summary>
		public bool IsExpanded
		{
			get { return _expanded; }
			set
			{
				// Setting the current value does nothing, so OnExpanded and the event run only on
				// a real change.
				if(value != _expanded)
				{
					_expanded = value;
					// Runs before the event, so listeners see any state the override sets.
					OnExpanded(_expanded);
					// The event is null when nothing is subscribed.
					if(PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
					}
				}
			}
		}
		/// <summary>
		/// 	Called when <see cref="IsExpanded"/> is changed.  Can be used for
		/// 	custom logic when expansion state is changed.
		/// </summary>
        /// <remarks>
        /// 	This might be called several times since IsExpanded can be changed
        /// 	several times.  Logic in overrides of this methid should be
        /// 	idempotent.
        /// </remarks>
		/// <param name="expanded">new value of <see cref="IsExpanded"/></param>
		protected virtual void OnExpanded(bool expanded) { }
		
		/// <summary>
		///     <see cref="TreeItem.Children"/>
		/// </summary>
		public virtual ICollection<TreeItem> Children { get { return null; } }
		
		/// <summary>
		/// 	<see cref="INotifyPropertyChanged.PropertyChanged"/>
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// 	Fires the property changed event for the given property name.
		/// </summary>
		/// <param name="propertyName">the name of the property that changed</param>
		protected void FirePropertyChanged(string propertyName)
		{
			// Without subscribers the event is null and raising it would throw.
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
