/*
 * Defines application routed commands, plus wrappers that turn a raw command parameter into typed
 * argument objects carrying the provider. XAML handlers call the static WrappedCommand.CanExecute
 * and Execute with a provider. These ask the concrete wrapper to translate the parameter into
 * Document, Location or Version arguments, then forward the result to the inner RoutedCommand with
 * the sender as target. A parameter of the wrong type makes the translation throw
 * ArgumentException, which CanExecute turns into a disabled command.
 */
using System;
using System.Windows;
using System.Windows.Input;

using NM = Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.Commands
{
	/// <summary>
	/// Custom commands not already available through the built-in command libraries.
	/// </summary>
	public static class ApplicationCommands
	{
		public static RoutedCommand OpenDocumentLink = new RoutedCommand();

		public static RoutedCommand OpenLocation = new RoutedCommand();

		public static RoutedCommand OpenVersion = new RoutedCommand();
		public static RoutedCommand CompareVersion = new RoutedCommand();
		public static RoutedCommand PromoteVersionToCurrent = new RoutedCommand();
	}

	/// <summary>
	/// Wrapper around an existing command which translates the execute parameters to something more workable.
	/// </summary>
	public class WrappedCommand : RoutedCommand
	{
		/// <summary>
		/// The inner command that actually runs; the wrapper itself serves only as the routing
		/// target.
		/// </summary>
		public readonly RoutedCommand Command;

		public WrappedCommand( RoutedCommand command )
		{
			Command = command;
		}

		/// <summary>
		/// The base translation passes the parameter through unchanged. Subclasses replace it with
		/// typed arguments and throw ArgumentException for any other input.
		/// </summary>
		public virtual object TranslateParameter( NM.Provider provider, object parameter )
		{
			return parameter;
		}

		/// <summary>
		/// Static method for use in the XAML.
		/// </summary>
		public static void CanExecute( NM.Provider provider, object sender, CanExecuteRoutedEventArgs e )
		{
			WrappedCommand wc = e.Command as WrappedCommand;
			object args;
			try
			{
				// The translation runs here as well as in Execute, so a parameter that cannot be
				// translated disables the command instead of failing later.
				args = wc.TranslateParameter( provider, e.Parameter );
			}
			catch ( ArgumentException )
			{
				// A parameter the command does not take, e.g. before its binding resolves,
				// disables the command.
				e.CanExecute = false;
				return;
			}
            // The inner command receives the translated arguments, not the raw parameter.
            e.CanExecute = wc.Command.CanExecute( args, sender as IInputElement );
		}

		/// <summary>
		/// Static method for use in the XAML.
		/// </summary>
		public static void Execute( NM.Provider provider, object sender, ExecutedRoutedEventArgs e )
		{
			WrappedCommand wc = e.Command as WrappedCommand;
			// Unlike CanExecute, an ArgumentException from the translation is not caught here and
			// propagates to the caller.
			object args = wc.TranslateParameter( provider, e.Parameter );
            wc.Command.Execute( args, sender as IInputElement );
		}
	}

	public class WrappedDocumentCommand : WrappedCommand
	{
		public WrappedDocumentCommand( RoutedCommand linked )
			: base( linked )
		{ }

		public override object TranslateParameter( NM.Provider provider, object parameter )
		{
			// A null or non-Document parameter throws; during CanExecute that disables the command.
			if ( parameter is NM.Document )
				return new DocumentCommandArgs( provider, parameter as NM.Document );
			else
				throw new ArgumentException( "Parameter must be a Document" );
		}
	}

	public class WrappedLocationCommand : WrappedCommand
	{
		public WrappedLocationCommand( RoutedCommand linked )
			: base( linked )
		{ }

		public override object TranslateParameter( NM.Provider provider, object parameter )
		{
			// A null parameter fails the type test, so it also throws.
			if ( parameter is NM.Location )
				return new LocationCommandArgs( provider, parameter as NM.Location );
			else
				throw new ArgumentException( "Parameter must be a Location" );
		}
	}

	public class WrappedVersionCommand : WrappedCommand
	{
		public WrappedVersionCommand( RoutedCommand linked )
			: base( linked )
		{ }

		public override object TranslateParameter( NM.Provider provider, object parameter )
		{
			// This path uses the two-argument constructor, so the resulting arguments carry no
			// Document.
			if ( parameter is NM.Version )
				return new VersionCommandArgs( provider, parameter as NM.Version );
			else
				throw new ArgumentException( "Parameter must be a Version" );
		}
	}

	public class LocationCommandArgs : ProviderCommandArgs
	{
		public readonly NM.Location Location;

		public LocationCommandArgs( NM.Provider provider, NM.Location location )
			: base( provider )
		{
			Location = location;
		}
	}

	public class VersionCommandArgs : ProviderCommandArgs
	{
		public readonly NM.Document Document;
		public readonly NM.Version Version;

		/// <summary>
		/// This form leaves Document null; only the three-argument constructor fills it.
		/// </summary>
		public VersionCommandArgs( NM.Provider provider, NM.Version version )
			: this( provider, null, version )
		{ }

		public VersionCommandArgs( NM.Provider provider, NM.Document document, NM.Version version )
			: base( provider )
		{
			Document = document;
			Version = version;
		}
	}
}
