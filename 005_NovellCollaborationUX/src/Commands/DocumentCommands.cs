/*
 * Immutable argument holders for commands: one carries a provider, the derived one adds a
 * document, both fixed at construction.
 */
using System.Windows;
using Novell.Collaboration.Model;

using log4net;

namespace Novell.Collaboration.UX.Commands
{
	public class ProviderCommandArgs
	{
		public readonly Provider Provider;
	
		public ProviderCommandArgs( Provider provider )
		{
			Provider = provider;
		}
	}

	public class DocumentCommandArgs : ProviderCommandArgs
	{
		public readonly Document Document;
	
		/// <summary>
		/// Passes the provider to the base constructor, which stores it.
		/// </summary>
		public DocumentCommandArgs( Provider provider, Document document ) : base( provider )
		{
			Document = document;
		}
	}
}
