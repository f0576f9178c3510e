/*
 * A recent-document list that raises AddingDocument after each Add, passing the same provider,
 * brief and access time.
 */
using System;
using System.Collections.Generic;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Core.Recent
{
  public class RecentDocumentsCollection : RecentItemCollection<RecentDocument>
  {
    public delegate void AddingDocumentEventHandler(Provider provider, DocumentBrief doc, DateTime accessed);

    // Construct with a reference to the underlying RecentState
    internal RecentDocumentsCollection(List<RecentDocument> documents, int maxrecent)
      : base(documents, maxrecent)
    { }

    public void Add(Provider provider, DocumentBrief doc, DateTime accessed)
    {
      RecentDocument entry = new RecentDocument(provider, doc, accessed);
      Add(entry);

      // Raised after the entry is stored and after CollectionChanged, so listeners already find
      // the document in the list.
      if (AddingDocument != null)
        AddingDocument(provider, doc, accessed);
    }

    public event AddingDocumentEventHandler AddingDocument;

  }


}
