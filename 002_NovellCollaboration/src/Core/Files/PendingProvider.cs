/*
 * Stands in for an account's provider until a real connection exists, answering reads from uploads
 * still queued in the UploadManager. GetDocument and OpenFile look for a pending upload with this
 * account and document id and serve its staged metadata or file; other ids fall through to
 * ProviderShim, which throws not-found. SaveFile obtains the real provider from the
 * IProviderSource and delegates the save to it. On success it raises RealProviderEstablished so
 * subscribers can switch to that provider.
 */
namespace Novell.Collaboration.Core.Files
{
	using System;
    using System.IO;
    using System.Linq;
    using Novell.Collaboration.Model;
    using Novell.Collaboration.Model.Impl;

    public class PendingProvider : ProviderShim
    {
        public delegate void ProviderEstablishedHandler(Provider provider);

        protected UploadManager _uploadManager;
        protected IProviderSource _providerSource;
        /// <summary>
        /// Null until a SaveFile succeeds; once it is set, GetDocument goes straight to it.
        /// </summary>
        protected Provider _realProvider;

        public PendingProvider(UploadManager uploadManager, Account account, IProviderSource providerSource)
            : base(account)
        {
            _uploadManager = uploadManager;
            _providerSource = providerSource;
        }

        public override Document GetDocument(string docId)
        {
            if (_realProvider != null)
            {
                return _realProvider.GetDocument(docId);
            }

            PendingUpload upload = _uploadManager.Pending.FirstOrDefault(u => u.Account == _account.Id && u.Document.Id == docId);
            if (upload == null)
            {
                return base.GetDocument(docId);
            }

            return new PendingDocument(upload);
        }

        /// <summary>
        /// Unlike GetDocument, this checks pending uploads first even after a real provider exists.
        /// versionKey is ignored for staged files.
        /// </summary>
        public override Stream OpenFile(string docId, string versionKey)
        {
            PendingUpload upload = _uploadManager.Pending.FirstOrDefault(u => u.Account == _account.Id && u.Document.Id == docId);
            if (upload == null)
            {
                return base.OpenFile(docId, versionKey);
            }

            return File.OpenRead(upload.FilePath);
        }

        public event ProviderEstablishedHandler RealProviderEstablished;
        public override void SaveFile(string docId, string path, string version)
        {
            _realProvider = _providerSource.ProviderFor(_account.Id);
            try
            {
                _realProvider.SaveFile(docId, path, version);
            }
            catch (Exception e)
            {
                // Reset on failure so that GetDocument keeps answering from pending uploads; the
                // event fires only after a successful save.
                _realProvider = null;
                throw e;
            }

            if (RealProviderEstablished != null)
            {
                RealProviderEstablished(_realProvider);
            }
        }
    }
}
