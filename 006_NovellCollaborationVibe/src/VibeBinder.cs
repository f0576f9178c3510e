using System;
using System.Xml;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// A workspace or folder, built from one binder element of the workspace tree XML
	/// (attributes id, parentId, title, type, path, hasChildren).
	/// </summary>
	internal class VibeBinder : Novell.Collaboration.Model.Folder
	{
		protected VibeFolderId _id;
		protected string _title;
		protected string _type;
		protected string _path;
		protected bool? _hasChildren;

		public VibeBinder(XmlElement seed)
		{
			long parentId;
			if (!Int64.TryParse(seed.GetAttribute("parentId"), out parentId))
			{
				parentId = -1;
			}
			_id = new VibeFolderId(parentId, Int64.Parse(seed.GetAttribute("id")));
			_title = seed.GetAttribute("title");
			_type = seed.GetAttribute("type");
			_path = seed.GetAttribute("path");
			bool hasChildren;
			if (Boolean.TryParse(seed.GetAttribute("hasChildren"), out hasChildren))
			{
				_hasChildren = hasChildren;
			}
		}

		public Int64 BinderId
		{
			get { return _id.BinderId; }
		}

		#region Location
		/// <summary>
		/// Vibe binders are not grouped into categories.
		/// </summary>
		public string Category
		{
			get { return null; }
		}

		public bool? HasChildren
		{
			get { return _hasChildren; }
		}

		public Uri Image
		{
			get { return new VibeImageUri(_type == "workspace" ? "workspace.png" : "folder.png"); }
		}

		public string Id
		{
			get { return _id.ToString(); }
		}

		public string Name
		{
			get { return _title; }
		}

		public string ContextName
		{
			get { return String.IsNullOrEmpty(_path) ? _title : _path; }
		}
		#endregion Location
	}
}
