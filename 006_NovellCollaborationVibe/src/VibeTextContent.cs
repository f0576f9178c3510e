/*
 * Exposes a service description as model text content, passing its text through and translating
 * its numeric format code.
 */
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	internal class VibeTextContent : TextContent
	{
		Novell.Collaboration.Vibe.Service.Description _description;

		public VibeTextContent(Novell.Collaboration.Vibe.Service.Description description)
		{
			this._description = description;
		}

		#region TextContent implementation
		public TextFormat Format {
			get {
				// 0 maps to Text and 1 to Html; any other code, such as 2, falls back to Text.
				switch (_description.format)
				{
				case 0:
					return Novell.Collaboration.Model.TextFormat.Text;
				case 1:
					return Novell.Collaboration.Model.TextFormat.Html;
				default:
					return Novell.Collaboration.Model.TextFormat.Text;
				}
			}
		}
		
		public string Text {
			get {
				return this._description.text;
			}
		}
		#endregion
	}
}
