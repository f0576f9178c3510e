// Stand-in for a GroupWise server, which cannot be had here: a small SOAP server on 127.0.0.1 that
// answers the calls Novell.Collaboration.GroupWise makes (GroupWiseBinding), from users, sessions,
// mailbox folders, libraries, documents with numbered versions and cursors it keeps in memory.
//
// Usage: mono GroupWiseServer.exe <port> [<user>:<password> ...] [--seed <file>]
// It prints "Listening on http://127.0.0.1:<port>/soap" once it accepts requests.
// Seed file lines (blank-separated, the last field takes the rest of the line; '#' starts a comment):
//   user <name> <password>
//   library <id> <name>
//   folder <id> <parent id or -> <system folder type or -> <name>
//   document <library id> <filename> <text of version 1>
//   version <library id> <document number> <text of its next version, which becomes current>
//   ref <folder id> <library id> <document number>
// Without --seed, Store.DefaultSeed is used.
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace GroupWiseServer
{
	class Program
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		static int Main(string[] args)
		{
			var store = new Store();
			string seed = null;
			for (int i = 1; i < args.Length; i++)
			{
				if (args[i] == "--seed" && i + 1 < args.Length)
					seed = args[++i];
				else if (args[i].IndexOf(':') > 0)
					store.Seed("user " + args[i].Substring(0, args[i].IndexOf(':')) + " " + args[i].Substring(args[i].IndexOf(':') + 1));
			}
			foreach (string line in seed != null ? File.ReadAllLines(seed) : Store.DefaultSeed)
				store.Seed(line);
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port) || store.Users.Count == 0)
			{
				Console.Error.WriteLine("usage: GroupWiseServer.exe <port> [<user>:<password> ...] [--seed <file>] (at least one user)");
				return 1;
			}

			var listener = new HttpListener();
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:{0}/soap", port);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Respond(context, store);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
				}
				finally
				{
					context.Response.Close();
				}
			}
		}

		/// <summary>
		/// Reads one SOAP request, lets the store answer its body element and writes the answer back;
		/// anything the store cannot handle becomes a SOAP fault.
		/// </summary>
		static void Respond(HttpListenerContext context, Store store)
		{
			object body;
			try
			{
				XElement request = XDocument.Load(context.Request.InputStream).Root;
				XElement header = Store.Child(request, "Header");
				XElement call = Store.Child(Store.Child(request, "Body"), null);
				body = store.Handle(call.Name.LocalName, call, Store.Value(header, "session"));
			}
			catch (Exception e)
			{
				context.Response.StatusCode = 500;
				body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
			}
			var envelope = new XElement(Soap + "Envelope",
				new XAttribute(XNamespace.Xmlns + "soap", Soap),
				new XAttribute(XNamespace.Xmlns + "xsi", Store.Xsi),
				new XAttribute(XNamespace.Xmlns + "t", Store.T),
				new XElement(Soap + "Body", body));
			context.Response.ContentType = "text/xml; charset=utf-8";
			using (var writer = new StreamWriter(context.Response.OutputStream))
				writer.Write(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
		}
	}
}
