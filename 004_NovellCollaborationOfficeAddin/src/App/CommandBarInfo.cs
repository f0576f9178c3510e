/*
 * Builds and removes the add-in's legacy Office toolbar. Build finds the toolbar by name or
 * creates it, clears the controls on an existing one, then adds ten icon buttons through
 * GetOrAddButton and keeps each one in a field exposed by a read-only property. Delete removes the
 * controls and then the toolbar. Build must run first, or the properties return null.
 */
using System;
using Microsoft.Office.Core;
using System.Reflection;

namespace Novell.Collaboration.OfficeAddin.App
{
	class CommandBarInfo
	{
		public const string COMMAND_BAR_NAME = "Vibe";

		public const int FACEID_OPEN = 23;
		public const int FACEID_SAVE = 3;
		public const int FACEID_HELP = 984;
		public const int FACEID_LOCK = 894;
		public const int FACEID_UPDATE = 1020;
		public const int FACEID_VIEWONLINE = 1015;
		public const int FACEID_COPYLINK = 1576;
		public const int FACEID_DASHBOARD = 1607;
		public const int FACEID_ACCOUNTS = 2131;

		protected CommandBar _bar;

		protected CommandBarButton _open;
		protected CommandBarButton _save;
		protected CommandBarButton _saveas;
		protected CommandBarButton _dashboard;
		protected CommandBarButton _viewonline;
		protected CommandBarButton _copylink;
		protected CommandBarButton _lock;
		protected CommandBarButton _update;
		protected CommandBarButton _accounts;
		protected CommandBarButton _help;

		public CommandBar Bar { get { return _bar; } }
		public CommandBarButton Open { get { return _open; } }
		public CommandBarButton Save { get { return _save; } }
		public CommandBarButton SaveAs { get { return _saveas; } }
		public CommandBarButton Dashboard { get { return _dashboard; } }
		public CommandBarButton ViewOnline { get { return _viewonline; } }
		public CommandBarButton CopyLink { get { return _copylink; } }
		public CommandBarButton Lock { get { return _lock; } }
		public CommandBarButton Update { get { return _update; } }
		public CommandBarButton Accounts { get { return _accounts; } }
		public CommandBarButton Help { get { return _help; } }

		/// <summary>
		/// Looks the button up by its Tag, which is the third FindControl argument (the Id argument
		/// is left missing), and appends a new button only when none is found. In either case the
		/// caption, icon, tag and click routing are set again. An OnAction value of
		/// "!&lt;ProgId&gt;" sends clicks to the COM add-in registered under that ProgId.
		/// </summary>
		private CommandBarButton GetOrAddButton(string id, string caption, int faceId)
		{
			CommandBarButton cmd = null;
			cmd = (CommandBarButton)_bar.FindControl(MsoControlType.msoControlButton,
				System.Type.Missing, id, System.Reflection.Missing.Value,
				System.Reflection.Missing.Value);
			if (cmd == null)
			{
				cmd = (CommandBarButton)_bar.Controls.Add(MsoControlType.msoControlButton,
					System.Reflection.Missing.Value, System.Reflection.Missing.Value,
					System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			}
			cmd.Caption = caption;
			cmd.FaceId = faceId;
			cmd.Style = MsoButtonStyle.msoButtonIcon;
			cmd.Tag = id;
			cmd.Visible = true;
			cmd.OnAction = "!<Novell.Collaboration.OfficeAddin.Connect>";
			return cmd;
		}

		public void Build(CommandBars cmdBars)
		{
			// The CommandBars indexer throws rather than returning null for an unknown name, so
			// the exception is swallowed, and a null _bar means the toolbar must be created.
			try { _bar = cmdBars[COMMAND_BAR_NAME]; } catch(Exception) {}
			if(_bar == null)
			{
				_bar = cmdBars.Add(COMMAND_BAR_NAME,
						MsoBarPosition.msoBarTop, false, false);
			}
			else
			{
				// Every control on the reused toolbar is removed, including ones not created here,
				// so the bar ends up holding only the ten buttons added below.
				foreach(CommandBarControl ctrl in _bar.Controls)
					ctrl.Delete(false);
			}

			// Buttons are appended in this order, which is their left-to-right order on the bar;
			// Save and Save As share the same icon.
			_open = GetOrAddButton("VibeOpen", Properties.Resources.Ribbon_Open, FACEID_OPEN);
			_save = GetOrAddButton("VibeSave", Properties.Resources.Ribbon_Save, FACEID_SAVE);
			_saveas = GetOrAddButton("VibeSaveAs", Properties.Resources.Ribbon_SaveAs, FACEID_SAVE);
			_dashboard = GetOrAddButton("VibeDashboard", Properties.Resources.Ribbon_Dashboard, FACEID_DASHBOARD);
			_viewonline = GetOrAddButton("VibeOpenLink", Properties.Resources.Ribbon_ViewOnline, FACEID_VIEWONLINE);
			_copylink = GetOrAddButton("VibeCopyLink", Properties.Resources.Ribbon_CopyLink, FACEID_COPYLINK);
			_lock = GetOrAddButton("VibeLock", Properties.Resources.Ribbon_Lock, FACEID_LOCK);
			_update = GetOrAddButton("VibeUpdate", Properties.Resources.Ribbon_Update, FACEID_UPDATE);
			_accounts = GetOrAddButton("VibeAccounts", Properties.Resources.Ribbon_Accounts, FACEID_ACCOUNTS);
			_help = GetOrAddButton("VibeHelp", Properties.Resources.Ribbon_Help, FACEID_HELP);
			_bar.Visible = true;
		}

		public void Delete()
		{
			if (_bar != null)
			{
				foreach (CommandBarControl ctrl in _bar.Controls)
					ctrl.Delete(false);
				_bar.Delete();
			}
		}
	}
}
