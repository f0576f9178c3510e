// Stand-in for Office's shared object model (Microsoft.Office.Core): command bars, custom task
// panes, the ribbon interfaces, file dialog filters and language settings, as far as the add-in
// uses them. Plain in-process objects; the stand-in host (examples/OfficeHost) drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoFalse = 0,
		msoTrue = -1
	}

	public enum MsoFileDialogType
	{
		msoFileDialogOpen = 1,
		msoFileDialogSaveAs = 2
	}

	public enum MsoAppLanguageID
	{
		msoLanguageIDUI = 2
	}

	public enum MsoControlType
	{
		msoControlButton = 1
	}

	public enum MsoButtonStyle
	{
		msoButtonIcon = 1
	}

	public enum MsoBarPosition
	{
		msoBarTop = 1
	}

	#region Command bars

	/// <summary>The application's command bars, looked up by name.</summary>
	public class CommandBars
	{
		private readonly List<CommandBar> _bars = new List<CommandBar>();

		/// <summary>Throws when no bar has that name.</summary>
		public CommandBar this[object Index]
		{
			get
			{
				CommandBar bar = _bars.FirstOrDefault(b => b.Name == (string)Index);
				if (bar == null)
					throw new ArgumentException("No command bar named " + Index);
				return bar;
			}
		}

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			CommandBar bar = new CommandBar(this, (string)Name);
			_bars.Add(bar);
			return bar;
		}

		internal void Remove(CommandBar bar)
		{
			_bars.Remove(bar);
		}
	}

	public class CommandBar
	{
		private readonly CommandBars _parent;

		internal CommandBar(CommandBars parent, string name)
		{
			_parent = parent;
			Name = name;
			Controls = new CommandBarControls();
		}

		public string Name { get; private set; }
		public bool Visible { get; set; }
		public CommandBarControls Controls { get; private set; }

		/// <summary>The first control of that type whose Tag matches, or null.</summary>
		public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive)
		{
			foreach (CommandBarControl ctrl in Controls)
			{
				if (ctrl.Type == (MsoControlType)Type && (!(Tag is string) || ctrl.Tag == (string)Tag))
					return ctrl;
			}
			return null;
		}

		public void Delete()
		{
			_parent.Remove(this);
		}
	}

	public class CommandBarControls : IEnumerable
	{
		private readonly List<CommandBarControl> _controls = new List<CommandBarControl>();

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControl ctrl = new CommandBarButton(this);
			_controls.Add(ctrl);
			return ctrl;
		}

		internal void Remove(CommandBarControl ctrl)
		{
			_controls.Remove(ctrl);
		}

		/// <summary>Enumerates a copy, so controls may be deleted while enumerating.</summary>
		public IEnumerator GetEnumerator()
		{
			return _controls.ToArray().GetEnumerator();
		}
	}

	public class CommandBarControl
	{
		private readonly CommandBarControls _parent;

		internal CommandBarControl(CommandBarControls parent, MsoControlType type)
		{
			_parent = parent;
			Type = type;
		}

		public MsoControlType Type { get; private set; }
		public string Caption { get; set; }
		public string Tag { get; set; }
		public bool Visible { get; set; }
		public string OnAction { get; set; }

		public void Delete(object Temporary)
		{
			_parent.Remove(this);
		}

		/// <summary>What a click on the control does.</summary>
		public virtual void Execute()
		{
		}
	}

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class CommandBarButton : CommandBarControl
	{
		internal CommandBarButton(CommandBarControls parent)
			: base(parent, MsoControlType.msoControlButton)
		{
		}

		public int FaceId { get; set; }
		public MsoButtonStyle Style { get; set; }

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		/// <summary>Raises Click, as a user's click does.</summary>
		public override void Execute()
		{
			bool cancel = false;
			if (Click != null)
				Click(this, ref cancel);
		}
	}

	#endregion

	#region File dialogs and language

	/// <summary>An application's file dialog; the add-in reads its filters.</summary>
	public class FileDialog
	{
		internal FileDialog(params string[] descriptionsAndExtensions)
		{
			Filters = new FileDialogFilters();
			for (int i = 0; i + 1 < descriptionsAndExtensions.Length; i += 2)
				Filters.Add(descriptionsAndExtensions[i], descriptionsAndExtensions[i + 1]);
		}

		public FileDialogFilters Filters { get; private set; }
	}

	public class FileDialogFilters
	{
		private readonly List<FileDialogFilter> _filters = new List<FileDialogFilter>();

		public int Count { get { return _filters.Count; } }

		/// <summary>One-based, as in Office.</summary>
		public FileDialogFilter Item(int Index)
		{
			return _filters[Index - 1];
		}

		internal FileDialogFilter Add(string Description, string Extensions)
		{
			FileDialogFilter filter = new FileDialogFilter(Description, Extensions);
			_filters.Add(filter);
			return filter;
		}
	}

	public class FileDialogFilter
	{
		internal FileDialogFilter(string description, string extensions)
		{
			Description = description;
			Extensions = extensions;
		}

		public string Description { get; private set; }
		/// <summary>For example "*.docx; *.docm".</summary>
		public string Extensions { get; private set; }
	}

	/// <summary>The user-interface language is the process's UI culture.</summary>
	public class LanguageSettings
	{
		public int get_LanguageID(MsoAppLanguageID Id)
		{
			return CultureInfo.CurrentUICulture.LCID;
		}
	}

	#endregion

	#region Custom task panes

	public delegate void _CustomTaskPaneEvents_VisibleStateChangeEventHandler(CustomTaskPane CustomTaskPaneInst);

	/// <summary>A pane beside the document holding the add-in's control.</summary>
	public class CustomTaskPane
	{
		private bool _visible;

		internal CustomTaskPane(object content)
		{
			ContentControl = content;
			Width = 200;
		}

		public object ContentControl { get; private set; }
		public int Width { get; set; }

		/// <summary>Raises VisibleStateChange when the value changes.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					if (VisibleStateChange != null)
						VisibleStateChange(this);
				}
			}
		}

		public event _CustomTaskPaneEvents_VisibleStateChangeEventHandler VisibleStateChange;

		public void Delete()
		{
			_visible = false;
			IDisposable content = ContentControl as IDisposable;
			if (content != null)
				content.Dispose();
		}
	}

	public interface ICTPFactory
	{
		CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow);
	}

	/// <summary>Implemented by an add-in that wants task panes; the host hands it the factory.</summary>
	public interface ICustomTaskPaneConsumer
	{
		void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
	}

	/// <summary>
	/// The host's task pane factory: the pane's content control is created from the loaded class
	/// that carries the ProgId it is asked for.
	/// </summary>
	public class CTPFactory : ICTPFactory
	{
		public CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow)
		{
			Type type = FindProgId(CTPAxID);
			if (type == null)
				throw new COMException("Class not registered: " + CTPAxID);
			return new CustomTaskPane(Activator.CreateInstance(type));
		}

		private static Type FindProgId(string progId)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type type in types)
				{
					if (type == null)
						continue;
					ProgIdAttribute progid = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
					if (progid != null && progid.Value == progId)
						return type;
				}
			}
			return null;
		}
	}

	#endregion

	#region Ribbon

	/// <summary>Implemented by an add-in that extends the ribbon.</summary>
	public interface IRibbonExtensibility
	{
		string GetCustomUI(string RibbonID);
	}

	/// <summary>Handed to the ribbon's onLoad callback.</summary>
	public interface IRibbonUI
	{
		void Invalidate();
	}

	/// <summary>Handed to the ribbon's control callbacks.</summary>
	public interface IRibbonControl
	{
		string Id { get; }
		/// <summary>The control's tag attribute.</summary>
		string Tag { get; }
	}

	#endregion

	/// <summary>
	/// Raises an application event: as with Office, a handler that throws is reported and the
	/// others still run.
	/// </summary>
	internal static class StandInEvents
	{
		public static void Raise<T>(T handlers, Action<T> call) where T : Delegate
		{
			if (handlers == null)
				return;
			foreach (T handler in handlers.GetInvocationList())
			{
				try
				{
					call(handler);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("An add-in's event handler failed: " + e);
				}
			}
		}
	}

	/// <summary>The stand-in's document content: text lines, merged and compared line by line.</summary>
	internal static class StandInContent
	{
		// Latin-1 maps every byte to one char, so any file is written back unchanged.
		private static readonly System.Text.Encoding Bytes = System.Text.Encoding.GetEncoding(28591);

		/// <summary>Reads an existing file; a missing one throws, as Office fails to open it.</summary>
		public static string Read(string path)
		{
			return System.IO.File.ReadAllText(path, Bytes);
		}

		public static void Write(string path, string content)
		{
			System.IO.File.WriteAllText(path, content, Bytes);
		}

		/// <summary>The lines of a followed by those of b that a lacks.</summary>
		public static string Merge(string a, string b)
		{
			List<string> lines = Lines(a).ToList();
			lines.AddRange(Lines(b).Where(l => !lines.Contains(l)));
			return string.Join("\n", lines);
		}

		/// <summary>"- " before each line only in a, "+ " before each line only in b.</summary>
		public static string Compare(string a, string b)
		{
			string[] la = Lines(a), lb = Lines(b);
			return string.Join("\n", la.Where(l => !lb.Contains(l)).Select(l => "- " + l)
				.Concat(lb.Where(l => !la.Contains(l)).Select(l => "+ " + l)));
		}

		private static string[] Lines(string text)
		{
			return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
