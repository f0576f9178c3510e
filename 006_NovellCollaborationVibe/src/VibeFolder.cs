using System;
using System.Collections.Generic;
using System.Xml;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// A binder that was read with its children; builds each child binder once and keeps it, so
	/// documents listed here find their folder by id.
	/// </summary>
	internal class VibeFolder : VibeBinder, VibeBinderCache
	{
		protected Dictionary<Int64, VibeBinder> _children = new Dictionary<Int64, VibeBinder>();

		public VibeFolder(XmlElement seed) : base(seed)
		{
		}

		/// <summary>
		/// The child binders of the element this folder was built from, in server order.
		/// </summary>
		public List<Novell.Collaboration.Model.Folder> ReadChildren(XmlElement seed)
		{
			var folders = new List<Novell.Collaboration.Model.Folder>();
			foreach (XmlNode node in seed.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null && child.Name == "binder")
				{
					folders.Add(BinderFor(child));
				}
			}
			return folders;
		}

		#region VibeBinderCache
		public void CacheBinder(VibeBinder binder)
		{
			_children[binder.BinderId] = binder;
		}

		public VibeBinder BinderFor(Int64 id)
		{
			VibeBinder binder = null;
			if (id == this.BinderId)
			{
				binder = this;
			}
			else
			{
				_children.TryGetValue(id, out binder);
			}
			return binder;
		}

		public VibeBinder BinderFor(XmlElement seed)
		{
			VibeBinder binder = BinderFor(Int64.Parse(seed.GetAttribute("id")));
			if (binder == null)
			{
				binder = new VibeFolder(seed);
				CacheBinder(binder);
			}
			return binder;
		}
		#endregion
	}
}
