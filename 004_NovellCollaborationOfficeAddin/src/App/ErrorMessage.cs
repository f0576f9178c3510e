/*
 * Maps an exception to a localized message for the user. The type checks run in order and the
 * first match wins; two of the cases fill the resource text with details taken from the exception.
 * A ServiceException is judged by its inner exception. Anything unmatched yields the caller's
 * generic text, or null if none was given.
 */
using System;
using Novell.Collaboration.Model.Exceptions;
using System.ServiceModel;
using System.ServiceModel.Security;
using Novell.Collaboration.UX.Converters;

namespace Novell.Collaboration.OfficeAddin.App
{
	static class ErrorMessage
	{
		public static string ForException(Exception ex, string generic = null)
		{
			string message = null;
			if(ex is TimeSkewException)
			{
				message = OfficeAddin.Properties.Resources.Err_TimeSkew_Exception;
			}
			else if(ex is SSLRequiredException)
			{
				message = OfficeAddin.Properties.Resources.Err_Ssl_Required;
			}
			else if (ex is UnsupportedVersionException)
			{
				UnsupportedVersionException uve = ex as UnsupportedVersionException;
				// Argument 0 is the required server version and argument 1 is the version actually
				// found.
				message = string.Format(OfficeAddin.Properties.Resources.Err_Unsupported_Server_Version, uve.RequiredVersion, uve.ActualVersion);
			}
			else if(ex is DocumentLockedException)
			{
				message = OfficeAddin.Properties.Resources.Err_Document_Locked;
			}
			else if(ex is InvalidCredentialsException)
			{
				message = OfficeAddin.Properties.Resources.Err_Invalid_Credentials;
			}
			else if ( ex is FileSizeLimitExceededException )
			{
				FileSizeLimitExceededException fsex = ex as FileSizeLimitExceededException;
				// With no known limit the message uses an unknown-item placeholder; otherwise the
				// byte count is formatted through ByteSizeToString in the resource culture.
				string sLimit = OfficeAddin.Properties.Resources.Err_Unknown_Item;
				if (fsex.Limit.HasValue)
				{
					ByteSizeToString convert = new ByteSizeToString();
					sLimit = (string)convert.Convert(fsex.Limit, typeof(string), null, OfficeAddin.Properties.Resources.Culture);
				}

				message = string.Format(
					OfficeAddin.Properties.Resources.Err_FileSizeLimit_Exceeded, sLimit);
			}
			else if ( ex is DataQuotaException )
			{
				DataQuotaException pex= ex as DataQuotaException;
				message = string.Format(
					OfficeAddin.Properties.Resources.Err_DataQuota_Exceeded, pex.Filename);
			}
			else if (ex is ServiceException)
			{
				// A ServiceException whose inner exception matches none of these three types
				// leaves message null.
				if (ex.InnerException is EndpointNotFoundException)
				{
					message = OfficeAddin.Properties.Resources.Err_Endpoint_Exception;
				}
				else if (ex.InnerException is SecurityNegotiationException)
				{
					message = OfficeAddin.Properties.Resources.Err_Security_Negotiation;
				}
				else if (ex.InnerException is TimeoutException)
				{
					message = OfficeAddin.Properties.Resources.Err_Timeout;
				}
			}

			if(message == null && generic != null)
				message = generic;

			return message;
		}

	}

}
