/*
 * Maps WPF EditingCommands to the command identifiers taken by MSHTML's execCommand,
 * queryCommandEnabled and queryCommandState. CommandToId looks a command up and returns null for
 * any command not in the table.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Novell.Collaboration.UX.Controls
{
	public static class HtmlCommands
	{
		static Dictionary<ICommand, string> _commands;

		static HtmlCommands()
		{
			_commands = new Dictionary<ICommand, string>();
			_commands.Add(System.Windows.Documents.EditingCommands.ToggleBold, "Bold");
			_commands.Add(System.Windows.Documents.EditingCommands.ToggleItalic, "Italic");
			_commands.Add(System.Windows.Documents.EditingCommands.ToggleUnderline, "Underline");
			// Lists and indentation use the MSHTML names: for example, ToggleBullets becomes
			// "insertUnorderedList" and IncreaseIndentation becomes "indent".
			_commands.Add(System.Windows.Documents.EditingCommands.ToggleBullets, "insertUnorderedList");
			_commands.Add(System.Windows.Documents.EditingCommands.ToggleNumbering, "insertOrderedList");
			_commands.Add(System.Windows.Documents.EditingCommands.IncreaseIndentation, "indent");
			_commands.Add(System.Windows.Documents.EditingCommands.DecreaseIndentation, "outdent");
			// Alignment maps to the justify commands, and AlignJustify becomes "justifyFull".
			_commands.Add(System.Windows.Documents.EditingCommands.AlignLeft, "justifyLeft");
			_commands.Add(System.Windows.Documents.EditingCommands.AlignCenter, "justifyCenter");
			_commands.Add(System.Windows.Documents.EditingCommands.AlignRight, "justifyRight");
			_commands.Add(System.Windows.Documents.EditingCommands.AlignJustify, "justifyFull");
		}

		public static string CommandToId(ICommand command)
		{
			string cmd = null;
			if (_commands.ContainsKey(command))
			{
				cmd = _commands[command];
			}
			return cmd;
		}
	}
}
