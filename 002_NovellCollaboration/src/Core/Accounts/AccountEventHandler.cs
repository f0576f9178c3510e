/*
 * Callback signature whose only argument is a single account object.
 */
namespace Novell.Collaboration.Core.Accounts
{
	public delegate void AccountEventHandler( Model.Account account );
}
