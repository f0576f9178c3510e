namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Text content in HTML format.
	/// </summary>
	public class HtmlContent : PlainTextContent
	{
		public HtmlContent()
		{
		}
		
		public HtmlContent( string html )
			: base( html )
		{
		}
		
		/// <summary>
		/// Only the format flag changes; the text is kept as raw HTML.
		/// </summary>
		public override TextFormat Format
		{
			get { return TextFormat.Html; }
		}
	}
}
