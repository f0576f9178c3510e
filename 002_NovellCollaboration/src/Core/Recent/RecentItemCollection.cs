/*
 * A bounded, most-recent-first list of recent items that works directly on the list it is handed,
 * so changes land in the caller's list. Items are matched by Key when adding, updating and
 * removing. Adds, removes and clears raise a single Reset CollectionChanged event rather than
 * detailed changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Serialization;

namespace Novell.Collaboration.Core.Recent
{
  public partial class RecentItemCollection<RecentItemType> : ICollection<RecentItemType>, INotifyCollectionChanged
    where RecentItemType : RecentItem
  {

    protected List<RecentItemType> _items;
    protected int _maxrecent;

    // Construct with a reference to the underlying RecentState
    internal RecentItemCollection(List<RecentItemType> items, int maxrecent)
    {
      _items = items;
      // Sorted in place with RecentItem.SortByDateDescending; the list is not trimmed to maxrecent
      // until the first add.
      _items.Sort(RecentItem.SortByDateDescending);
      _maxrecent = maxrecent;
    }

    /// <summary>
    /// Trims from the tail down to _maxrecent items: with a limit of 20 and 21 items after an
    /// insert, index 20 is removed. A limit of zero or less empties the list.
    /// </summary>
    private void Prune()
    {
      // Prune

      for (int i = _items.Count - 1; i >= _maxrecent; i--)
      {
        _items.RemoveAt(i);
      }
    }


    #region Public interfaces

    public RecentItemType this[int index]
    {
      get { return _items[index]; }
    }

    public RecentItemType this[string key]
    {
      // Returns null when no item has the key.
      get { return _items.Find(doc => doc.Key == key); }
    }

    /// <summary>
    /// Stores the item newest first, in place of any entry with the same Key. With updateOnly an
    /// absent key is not added and null comes back; otherwise the stored item is returned.
    /// </summary>
    public RecentItemType AddOrUpdate(RecentItemType item, bool updateOnly)
    {
      int index = _items.FindIndex(doc => doc.Key == item.Key);
      if (index < 0 && updateOnly)
        return null;

      // Removing the old entry first keeps each key in the list at most once and moves it to the
      // front.
      if (index >= 0)
        _items.RemoveAt(index);
      _items.Insert(0, item);
      Prune();

      if (CollectionChanged != null)
        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

      return item;
    }

    public RecentItemType Update(RecentItemType update)
    {
      return AddOrUpdate(update, true);
    }

    public void Add(RecentItemType recent)
    {
      AddOrUpdate(recent, false);
    }

    public void Clear()
    {
      // Clear

      _items.Clear();

      if (CollectionChanged != null)
      {
        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
      }
    }

    public bool Contains(RecentItemType item)
    {
      // Uses the list's own equality rather than Key matching as Remove does, so a different
      // object with the same key may not count.
      return _items.Contains(item);
    }

    public void CopyTo(RecentItemType[] array, int arrayIndex)
    {
      _items.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return _items.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(RecentItemType @remove)
    {
      // Remove

      int removed = _items.RemoveAll(doc => doc.Key == @remove.Key);

      if (CollectionChanged != null)
        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

      return removed > 0;
    }

    #endregion


    public System.Collections.Generic.IEnumerator<RecentItemType> GetEnumerator()
    {
      return _items.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return _items.GetEnumerator();
    }

    public event NotifyCollectionChangedEventHandler CollectionChanged;

  }


}
