/*
 * Event data naming the document being opened; a handler may set Cancel.
 */
using System;

namespace Novell.Collaboration.OfficeAddin.App.Events
{
	class OpenDocumentEventArgs : EventArgs
	{
		public readonly OpenDocument Document;
		public bool Cancel;

		public OpenDocumentEventArgs(OpenDocument document)
		{
			this.Document = document;
		}
	}
}
