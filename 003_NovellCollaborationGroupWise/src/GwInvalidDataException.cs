/*
 * Exception type that hands a message, and optionally a causing exception, to the ServiceException
 * base constructor.
 */
using System;
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.GroupWise
{
    //GroupWise defined exceptions
    class GwInvalidDataException : ServiceException
    {
        /// <summary>
        /// Passes null as the base inner exception.
        /// </summary>
        public GwInvalidDataException(String msg)
            : base(msg, null)
        { }

        public GwInvalidDataException(String msg, Exception ex)
            : base(msg, ex)
        { }
    }   
}
