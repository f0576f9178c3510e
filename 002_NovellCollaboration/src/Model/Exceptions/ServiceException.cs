/*
 * Service-level exceptions. The one-argument constructor passes a null inner exception, and the
 * locked-document subtype offers only the two-argument form.
 */
using System;

using Novell.Collaboration.Model;

namespace Novell.Collaboration.Model.Exceptions {
	public class ServiceException : Exception {
		public ServiceException(string message)
			: this(message, null) { }
		public ServiceException(string message, Exception inner)
			: base(message, inner) { }
	}

	public class DocumentLockedException : ServiceException {
		public DocumentLockedException(string msg, Exception inner)
			: base (msg, inner) { }
	}
}
