/*
 * Callback signature that receives a Document; Provider.WatchDocument and UnwatchDocument take
 * handlers of this type.
 */
namespace Novell.Collaboration.Model
{
	public delegate void DocumentChangedEventHandler( Document document );
}
