/*
 * Minimal user reference: an id and a display name.
 */
namespace Novell.Collaboration.Model
{
	public interface UserBrief
	{
		string Id { get; }
		string Name { get; }
	}
}
