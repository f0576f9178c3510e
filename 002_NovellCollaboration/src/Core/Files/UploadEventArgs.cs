/*
 * Read-only payload describing an upload's outcome: the provider, the original document, the
 * staged upload, and either the resulting document or the exception. The shorter constructors
 * chain to the full one and leave whichever of Result and Error they omit as null.
 */
namespace Novell.Collaboration.Core.Files
{
	using System;
    using Novell.Collaboration.Model;

    public class UploadEventArgs
    {
        public readonly Provider Provider;
        public readonly Document Document;
        public readonly Document Result;
        public readonly Exception Error;
        public readonly PendingUpload Upload;

        public UploadEventArgs(Provider provider, Document document, PendingUpload upload) : this(provider, document, upload, null, null)
        {
        }

        public UploadEventArgs(Provider provider, Document document, PendingUpload upload, Document result) : this(provider, document, upload, result, null)
        {
        }

        public UploadEventArgs(Provider provider, Document document, PendingUpload upload, Exception error) : this(provider, document, upload, null, error)
        {
        }

        public UploadEventArgs(Provider provider, Document document, PendingUpload upload, Document result, Exception error)
        {
            Provider = provider;
            Document = document;
            Upload = upload;
            Result = result;
            Error = error;
        }
    }
}
