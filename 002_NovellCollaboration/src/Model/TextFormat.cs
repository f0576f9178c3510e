/*
 * Format of a TextContent string: plain text or HTML.
 */
namespace Novell.Collaboration.Model
{
	public enum TextFormat
	{
		Text = 0,
		Html = 1
	}
}
