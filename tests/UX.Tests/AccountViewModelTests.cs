/*
 * Tests the account dialog's view model against a GroupWise server program run under mono on a
 * loopback port. The server gets one account, anna:secret, on its command line. The constructor
 * installs the embedded resource strings, registers the GroupWise account type if needed, starts
 * the server and waits for its "Listening" line; Dispose kills the server. Model builds a view
 * model for a URL and password. Validate starts the view model's asynchronous check and blocks
 * until IsValidating drops back to false, then returns whether the success callback ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.GroupWise;
using Novell.Collaboration.UX.ViewModel;
using Xunit;

namespace Novell.Collaboration.UX.Tests
{
	/// <summary>
	/// AccountDialog's checks through AccountManager.Validate and the GroupWise provider, against
	/// the GroupWise stand-in (stubs/GroupWiseServer) started on a free loopback port.
	/// </summary>
	public class AccountViewModelTests : IDisposable
	{
		readonly Process _server;
		/// <summary>
		/// Field initializers run before the constructor, so the port is known when the server's
		/// command line is built.
		/// </summary>
		readonly int _port = FreePort();

		public AccountViewModelTests()
		{
			UxResources.Use();
			// Registration is process-wide, so it is skipped when an earlier test instance has
			// already registered the type.
			if (!AccountManager.IsRegistered(GroupWiseAccount.TYPE.Id))
				GroupWiseAccount.Register();
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GroupWiseServer.exe");
			_server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} anna:secret", exe, _port))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
			});
			string line = _server.StandardOutput.ReadLine();
			Assert.True(line != null && line.StartsWith("Listening"), "stand-in did not start: " + line);
		}

		public void Dispose()
		{
			if (!_server.HasExited)
				_server.Kill();
			_server.Dispose();
		}

		static int FreePort()
		{
			// Port 0 makes the system pick a free port. The listener is stopped at once so the
			// server can bind that port.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		AccountViewModel Model(string url, string password)
		{
			var vm = new AccountViewModel(null);
			vm.Type = GroupWiseAccount.TYPE;
			vm.Url = url;
			vm.UserName = "anna";
			vm.Password = password;
			return vm;
		}

		/// <summary>
		/// Runs Validate without the test's synchronization context, so the worker reports back on a
		/// pool thread, and waits for it.
		/// </summary>
		static bool Validate(AccountViewModel vm)
		{
			bool valid = false;
			var done = new ManualResetEventSlim();
			// Subscribed before Validate starts, so the change of IsValidating back to false sets
			// done.
			vm.PropertyChanged += (s, e) => { if (e.PropertyName == "IsValidating" && !vm.IsValidating) done.Set(); };
			SynchronizationContext context = SynchronizationContext.Current;
			// Cleared only around the call that starts the worker and restored in finally, so the
			// test thread keeps its own context afterwards.
			SynchronizationContext.SetSynchronizationContext(null);
			try
			{
				vm.Validate(() => valid = true);
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(context);
			}
			// Waits at most 30 s; valid is read only after done is set.
			Assert.True(done.Wait(30000), "validation did not finish");
			return valid;
		}

		[Fact]
		public void GoodAccountIsAcceptedAndNamedAfterTheServer()
		{
			var vm = Model(string.Format("http://127.0.0.1:{0}/soap", _port), "secret");
			Assert.True(Validate(vm));
			Assert.Null(vm.UrlErrorText);
			Assert.Null(vm.LoginErrorText);
			// The account name is taken from the URL's host, here 127.0.0.1.
			Assert.Equal("127.0.0.1", vm.Name);
		}

		[Fact]
		public void BadPasswordIsShownAtTheLogin()
		{
			var vm = Model(string.Format("http://127.0.0.1:{0}/soap", _port), "wrong");
			Assert.False(Validate(vm));
			Assert.NotNull(vm.LoginErrorText);
			Assert.Null(vm.UrlErrorText);
		}

		[Fact]
		public void UnreachableOrMissingUrlIsShownAtTheUrl()
		{
			// A port that is bound but not listening refuses the connection.
			using (var closed = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
			{
				// The socket stays bound for the whole block, so no other socket can take the port
				// while validation runs.
				closed.Bind(new IPEndPoint(IPAddress.Loopback, 0));
				var vm = Model(string.Format("http://127.0.0.1:{0}/soap", ((IPEndPoint)closed.LocalEndPoint).Port), "secret");
				Assert.False(Validate(vm));
				Assert.Equal("Could not connect to the server.", vm.UrlErrorText);
				Assert.Null(vm.LoginErrorText);
			}

			// A blank URL is refused before any work starts: the callback is not called and the
			// error text is already set when Validate returns, so this case needs no wait.
			var empty = Model(" ", "secret");
			bool called = false;
			empty.Validate(() => called = true);
			Assert.False(called);
			Assert.Equal("The server URL is not valid.", empty.UrlErrorText);
		}
	}
}
