/*
 * Text content tagged as plain text. Format is virtual, so HtmlContent reports Html over the same
 * stored string.
 */
namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Text content in plain text format.
	/// </summary>
	public class PlainTextContent : TextContent
	{
		protected string _content;
		
		/// <summary>
		/// Leaves Text null until it is set.
		/// </summary>
		public PlainTextContent()
		{
		}
		
		public PlainTextContent( string content )
		{
			_content = content;
		}
		
		public virtual TextFormat Format
		{
			get { return TextFormat.Text; }
		}
		
		public string Text
		{
			get { return _content; }
			set { _content = value; }
		}
	}
}
