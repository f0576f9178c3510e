/*
 * Four yes/no permissions on a document: commenting, locking, changing content and changing
 * attributes.
 */
namespace Novell.Collaboration.Model
{
	public interface DocumentRights
	{
		bool CanComment { get; }
		bool CanLock { get; }
		bool CanModifyDocument { get; }
		bool CanModifyAttributes { get; }
	}
}
