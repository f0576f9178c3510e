/*
 * Every check reads through a new AccountManager, so it sees what reached the credential file
 * rather than what one manager holds in memory.
 */
using System;
using System.IO;
using System.Linq;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Model;
using Xunit;

namespace Novell.Collaboration.GroupWise.Tests
{
	/// <summary>
	/// AccountManager keeping GroupWise accounts in the credential store (stubs/advapi32, pointed at a
	/// temp file).
	/// </summary>
	public class AccountStoreTests : IDisposable
	{
		readonly string _file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public AccountStoreTests()
		{
			// The registry of account types is static, so GroupWise is registered only if nothing
			// registered it earlier.
			if (!AccountManager.IsRegistered("GroupWise"))
				GroupWiseAccount.Register();
			// The variable is set before any manager reads the store, and each test instance gets
			// a new temp file.
			Environment.SetEnvironmentVariable("ADVAPI32_CREDENTIALS", _file);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("ADVAPI32_CREDENTIALS", null);
			File.Delete(_file);
		}

		[Fact]
		public void AccountsAreAddedListedUpdatedAndRemovedInTheStore()
		{
			var manager = new AccountManager();
			Assert.Empty(manager.Accounts);
			Account account = AccountManager.Create("GroupWise", "Work", "gw.example.com", "jdoe", "secret", false);
			manager.Add(account);

			Account stored = new AccountManager().Accounts.Single();
			Assert.IsType<GroupWiseAccount>(stored);
			Assert.Equal(new[] { "Work", "gw.example.com", "jdoe", "secret" }, new[] { stored.Name, stored.Url, stored.UserName, stored.Password });

			Account updated = AccountManager.Create("GroupWise", "Work", "gw.example.com", "jdoe", "changed", false);
			manager.Update(account, updated);
			Assert.Equal("changed", new AccountManager().Accounts.Single().Password);

			// Only the case of the user name changes, and the store still holds a single account,
			// now with JDoe.
			Account recased = AccountManager.Create("GroupWise", "Work", "gw.example.com", "JDoe", "changed", false);
			manager.Update(updated, recased);
			Assert.Equal("JDoe", new AccountManager().Accounts.Single().UserName);

			manager.Remove(recased);
			Assert.Empty(new AccountManager().Accounts);
		}

		[Fact]
		public void ANewManagerLoadsItsAccountsOnFirstUseAndAnEmptyPasswordReadsBack()
		{
			new AccountManager().Add(AccountManager.Create("GroupWise", "Work", "gw.example.com", "jdoe", "", false));
			// DefaultAccount on a new manager loads the stored accounts on first use, and the
			// empty password comes back as "", not null.
			Account stored = new AccountManager().DefaultAccount;
			Assert.Equal(new[] { "Work", "" }, new[] { stored.Name, stored.Password });
		}
	}
}
