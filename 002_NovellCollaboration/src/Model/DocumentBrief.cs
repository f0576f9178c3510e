/*
 * Minimal document summary: id, file name, title, storage location, and who created and last
 * modified it. Document extends it with the full details.
 */
using Novell.Collaboration.Properties;

namespace Novell.Collaboration.Model
{
	public interface DocumentBrief
	{
		string Id { get; }
		string Filename { get; }
		string Title { get; }
		
		Location Location { get; }
		
		UserDateTime Created  { get; }
		UserDateTime Modified { get; }
	}
}
