using System.Collections.Generic;

namespace Novell.Collaboration.Core.Accounts
{
	/// <summary>
	/// Defines an interface that a Collaboration server library must provide to load, save, and
	/// access the list of connections defined by the user.
	/// </summary>
	public interface AccountStore
	{
		List<Model.Account> List();
		/// <summary>
		/// replace names the existing account to overwrite; presumably null means a new entry.
		/// </summary>
		void Write( Model.Account account, Model.Account replace );
		void Delete( Model.Account account );
	}
}
