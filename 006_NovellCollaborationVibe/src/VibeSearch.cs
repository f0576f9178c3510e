using System;
using System.Collections.Generic;
using System.Xml;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Binder cache for documents that come from a search or a single lookup: a binder not seen
	/// yet is read from the server once.
	/// </summary>
	internal class VibeSearch : VibeBinderCache
	{
		protected VibeProvider _provider;
		protected Dictionary<Int64, VibeBinder> _binders = new Dictionary<Int64, VibeBinder>();

		public VibeSearch(VibeProvider provider)
		{
			_provider = provider;
		}

		#region VibeBinderCache
		public void CacheBinder(VibeBinder binder)
		{
			_binders[binder.BinderId] = binder;
		}

		public VibeBinder BinderFor(Int64 id)
		{
			VibeBinder binder = null;
			if (!_binders.TryGetValue(id, out binder))
			{
				binder = BinderFor(_provider.ReadBinderXml(id, 0));
			}
			return binder;
		}

		public VibeBinder BinderFor(XmlElement seed)
		{
			VibeBinder binder = null;
			if (!_binders.TryGetValue(Int64.Parse(seed.GetAttribute("id")), out binder))
			{
				binder = new VibeFolder(seed);
				CacheBinder(binder);
			}
			return binder;
		}
		#endregion
	}
}
