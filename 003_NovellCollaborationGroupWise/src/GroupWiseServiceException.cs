/*
 * Wraps a GroupWise service Status in a ServiceException whose message is the status description.
 */
using Novell.Collaboration.GroupWise.Service;
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.GroupWise {
	internal class GroupWiseServiceException : ServiceException {
		private Status Status;
		
		public GroupWiseServiceException(Status status) : base(status.description) {
			Status = status;
		}
	}
}
