/*
 * Implements the file operations over the server's REST interface with HttpWebRequest, sending the
 * account's user name and password as network credentials. Each call builds a request from the
 * base URI plus a path prefix, sends it, and passes any failure through GetAndProcessResponse.
 * That method reads the error body and maps known error codes onto the model's exception types.
 * Error context is passed as a delegate, so it is built only when a request fails. Uploads stream
 * a local file into a POST body, and downloads hand the raw response stream back to the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Vibe.Properties;
using Novell.Collaboration.Vibe.Rest;

namespace Novell.Collaboration.Vibe
{
	internal class VibeRestFileApi : VibeFileApi
	{
		public const string V1_PATH_PREFIX = "/rest/v1";
		public const string PATH_PREFIX = "/rest";
		private Novell.Collaboration.Model.Account _account;
		private Uri _baseUri;
		private string _userAgent;
		
		public VibeRestFileApi(Novell.Collaboration.Model.Account account)
		{
			this._account = account;
			this._baseUri = VibeProvider.BuildUri(account.Url);
			this._userAgent = VibeProvider.BuildUserAgentString();
		}
		
		protected HttpWebRequest BuildRequest(string path)
		{
			return this.BuildRequest(path, PATH_PREFIX);
		}
		
		protected HttpWebRequest BuildRequestV1(string path)
		{
			return this.BuildRequest(path, V1_PATH_PREFIX);
		}
		
		protected HttpWebRequest BuildRequest(string path, string pathPrefix)
		{
			// Because the prefix starts with '/', it replaces any path in the base URI instead of
			// appending to it: a base path of /ssf/ with /rest/v1 and /file/id/7 resolves to
			// /rest/v1/file/id/7 on the same host.
			var uri = new Uri(this._baseUri, pathPrefix + path);
			HttpWebRequest req = WebRequest.Create(uri) as HttpWebRequest;
			req.UserAgent = this._userAgent;
			req.Accept = "application/xml, */*";
			req.Credentials = new NetworkCredential(this._account.UserName, this._account.Password);
			return req;
		}
		
		// structure used by extract error info
		protected struct ErrorInfo
		{
			public string Code;
			public string Message;
		}
		
		// pull the code and message out of the body of the exception response
		protected ErrorInfo ExtractErrorInfo(WebException ex)
		{
			// Both fields stay null when the exception carries no HTTP response, as on a failed
			// connection, and callers then fall through to the generic ServiceException.
			ErrorInfo info = new ErrorInfo();
			HttpWebResponse resp = ex.Response as HttpWebResponse;
			if (resp != null)
			{
				// we got an HTTP status back, so load up the exception body
				StreamReader sr = new StreamReader(resp.GetResponseStream());
				String body = sr.ReadToEnd();
				sr.Close();
				// Any XML content type, including one with a charset suffix, is parsed as an
				// errorInfo document; a missing code or message element leaves that field null.
				if (resp.ContentType.StartsWith("application/xml"))
				{
					// interpret the body as error details
					var doc = new XmlDocument();
					doc.LoadXml(body);
					var code = doc.SelectSingleNode("/errorInfo/code");
					if (code != null)
					{
						info.Code = code.InnerText;
					}
					var msg = doc.SelectSingleNode("/errorInfo/message");
					if (msg != null)
					{
						info.Message = msg.InnerText;
					}
				}
				else
				{
					// just use the body as the message
					info.Message = body;
				}
			}
			return info;
		}
		
		/// <summary>
		/// Returns the response on success. A WebException is translated in a fixed order: HTTP 401
		/// becomes InvalidCredentialsException before any code is checked, known codes map to
		/// specific exceptions, and anything else becomes a ServiceException. Exceptions thrown
		/// inside that catch block are not caught by the following general catch.
		/// </summary>
		protected HttpWebResponse GetAndProcessResponse(HttpWebRequest req, Func<ErrorContext> getErrorCtx)
		{
			HttpWebResponse resp = null;
			
			try
			{
				resp = req.GetResponse() as HttpWebResponse;
			}
			catch(WebException ex)
			{
				ErrorInfo details = this.ExtractErrorInfo(ex);
				
				// The delegate runs only on failure; the empty fallback keeps the ctx property
				// reads below from dereferencing null, so those values are simply null.
				ErrorContext ctx = getErrorCtx != null ? getErrorCtx() : null;
				// if we didn't have a ctx from the delegate, create an empty one.
				if (ctx == null)
					ctx = new ErrorContext(null, null, null, null, null);
				
				resp = ex.Response as HttpWebResponse;
				if (resp != null && resp.StatusCode == HttpStatusCode.Unauthorized)
				{
					// we should never get back a success response anyway...
					// translate unauthorized into a InvalidCredentialsException
					throw new InvalidCredentialsException("Invalid credentials", ex);
				}
				
				if ((details.Code == "FILE_LOCKED") || (details.Code == "ENTRY_RESERVED"))
				{
					throw new DocumentLockedException(details.Message, ex);
				}
				
				if (details.Code == "FILE_VERSION_CONFLICT")
				{
					throw new SaveVersionConflict(details.Message, ex);
				}
				
				if (details.Code == "FILE_EXISTS")
				{
					throw new DuplicateFileException(ctx.Filename, details.Message, ex);
				}
				
				if ((details.Code == "ENTRY_NOT_FOUND") || (details.Code == "FILE_NOT_FOUND"))
				{
					throw new DocumentNotFoundException(ctx.DocumentId, details.Message, ex);
				}
				
				if ((details.Code == "USER_QUOTA_EXCEEDED") || (details.Code == "BINDER_QUOTA_EXCEEDED"))
				{
					throw new DataQuotaException(ctx.Filename, details.Message, ex);
				}
				
				if (details.Code == "FILE_SIZE_LIMIT_EXCEEDED")
				{
					throw new FileSizeLimitExceededException(new Nullable<long>(ctx.FileSize), default(Nullable<long>));
				}
				
				if (details.Code == "USER_NOT_FOUND")
				{
					throw new UserNotFoundException(ctx.UserId, "User not found", ex);
				}
				
				if (details.Code == "MIRRORED_READONLY_DRIVER")
				{
					throw new InsufficientRightsException(details.Message, ex);
				}

				// Unknown codes end here, including the null code of a failure without an HTTP
				// reply, which formats as 'REST Web Exception (): ' followed by an empty message.
				throw new ServiceException(String.Format("REST Web Exception ({0}): {1}", details.Code, details.Message), ex);
			}
			catch(Exception ex)
			{
				// Any exception that is not a WebException is wrapped with a generic message, and
				// the original is kept as the inner exception.
				throw new ServiceException("REST Exception", ex);
			}
			
			return resp;
		}
		
		protected HttpWebResponse RestGetV1(String path, Func<ErrorContext> getErrorCtx)
		{
			HttpWebRequest req = this.BuildRequestV1(path);
			req.Method = "GET";
			HttpWebResponse resp = this.GetAndProcessResponse(req, getErrorCtx);
			return resp;
		}
		
		/// <summary>
		/// Uses the unversioned /rest prefix, unlike RestGetV1; its only caller here is
		/// GetFileProperties.
		/// </summary>
		protected HttpWebResponse RestGet(String path, Func<ErrorContext> getErrorCtx)
		{
			HttpWebRequest req = this.BuildRequest(path);
			req.Method = "GET";
			HttpWebResponse resp = this.GetAndProcessResponse(req, getErrorCtx);
			return resp;
		}
		
		/// <summary>
		/// Copies from the source's current position to its end in 2048-byte chunks, stopping when
		/// Read returns 0; a 5000-byte file goes out as writes of 2048, 2048 and 904 bytes. Neither
		/// stream is flushed or closed here.
		/// </summary>
		protected void WriteStream(Stream dest, Stream source)
		{
			var buffer = new byte[2048];
			int numRead = source.Read(buffer, 0, buffer.Length);
			while (numRead > 0)
			{
				dest.Write(buffer, 0, numRead);
				numRead = source.Read(buffer, 0, buffer.Length);
			}
		}
		
		/// <summary>
		/// Always posts under the versioned prefix. ContentLength comes from content.Length, so the
		/// stream must be seekable and positioned at its start, and the request stream is closed
		/// before the response is requested.
		/// </summary>
		protected HttpWebResponse RestPost(String path, Stream content, Func<ErrorContext> getErrorCtx)
		{
			HttpWebRequest req = this.BuildRequestV1(path);
			req.Method = "POST";
			req.ContentLength = content.Length;
			Stream reqStr = req.GetRequestStream();
			this.WriteStream(reqStr, content);
			reqStr.Close();
			HttpWebResponse resp = this.GetAndProcessResponse(req, getErrorCtx);			
			return resp;
		}
		
		/// <summary>
		/// Returns the raw response stream; the caller owns it and must close it.
		/// </summary>
		protected Stream GetVersion(String versionId, Func<ErrorContext> getErrorCtx)
		{
			HttpWebResponse resp = this.RestGetV1("/fileVersion/id/" + versionId, getErrorCtx);
			return resp.GetResponseStream();
		}
		
		protected Stream GetFile(String fileId, Func<ErrorContext> getErrorCtx)
		{
			HttpWebResponse resp = this.RestGetV1("/file/id/" + fileId, getErrorCtx);
			return resp.GetResponseStream();
		}
		
		public void AddFile(long entryId, String filename, String filePath, String dataItemName)
		{
			// Entry 42 with file 'Q3 plan.doc' and no data item name gives
			// /file/name/folderEntry/42/Q3%20plan.doc.
			var path = new StringBuilder("/file/name/folderEntry/");
			path.Append(entryId);
			path.Append("/");
			// Only the file name is escaped, reserved characters such as '#' and '&' included;
			// entryId is numeric and dataItemName is appended as it stands.
			path.Append(Uri.EscapeDataString(filename));
			if (dataItemName != null)
			{
				path.Append("?dataName=");
				path.Append(dataItemName);
			}
			
			var source = File.OpenRead(filePath);
			try
			{
				// The context carries the file name and local path, so FILE_EXISTS and quota
				// errors can name the file; the local file is closed whether or not the post
				// succeeds.
				HttpWebResponse resp = this.RestPost(path.ToString(), source, () => new ErrorContext(null, null, filename, filePath, null));
				resp.Close();
			}
			finally
			{
				source.Close();
			}
		}
		
		public Stream GetFile(VibeDocumentId id)
		{
			Func<ErrorContext> getErrorCtx = () => new ErrorContext(id, null, null, null, null);

			// An id that is not the current version is fetched from the fileVersion endpoint by
			// its VersionId; otherwise the file endpoint is used with its FileId.
			if (!id.IsCurrentVersion)
			{
				return this.GetVersion(id.VersionId, getErrorCtx);
			}
			else
			{
				return this.GetFile(id.FileId, getErrorCtx);
			}
		}
		
		public Stream GetUserFile(Int64 userId, String fileId)
		{
			Func<ErrorContext> getErrorCtx = () => new ErrorContext(null, userId.ToString(), null, null, fileId);
			return GetFile(fileId, getErrorCtx);
		}
		
		public void SaveFile(VibeDocumentId id, String filePath, Int32? expectedServerVersion)
		{
			// With an expected version of 5 the path becomes
			// /file/id/{FileId}?lastVersionNumber=5, and a FILE_VERSION_CONFLICT reply surfaces as
			// SaveVersionConflict; with no value the upload is unconditional.
			var path = new StringBuilder("/file/id/");
			path.Append(id.FileId);
			
			if (expectedServerVersion.HasValue)
			{
				path.Append("?lastVersionNumber=");
				path.Append(expectedServerVersion.Value);
			}
			
			var source = File.OpenRead(filePath);
			try
			{
				HttpWebResponse resp = this.RestPost(path.ToString(), source, () => new ErrorContext(id, null, null, filePath, null));
				resp.Close();
			}
			finally
			{
				source.Close();
			}
		}
		
		public Novell.Collaboration.Vibe.Rest.FileProperties GetFileProperties(String fileId)
		{
			Novell.Collaboration.Vibe.Rest.FileProperties fileProperties = null;

			Func<ErrorContext> getErrorCtx = () => new ErrorContext(null, null, null, null, fileId);
			
			// The metadata XML is deserialized into FileProperties, and the response stream is
			// closed in the finally block even when deserialization throws.
			HttpWebResponse resp = this.RestGet(String.Format("/files/{0}/metadata", fileId), getErrorCtx);
			Stream respStream = null;
			try
			{
				respStream = resp.GetResponseStream();
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Novell.Collaboration.Vibe.Rest.FileProperties));
				fileProperties = (FileProperties)serializer.Deserialize(respStream);
			}
			finally
			{
				if (respStream != null)
					respStream.Close();
			}

			return fileProperties;
		}
	}
}
