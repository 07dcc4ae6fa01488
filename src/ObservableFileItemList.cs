/*
 * Presents a FileItemContainer as an IList<FileItem> and raises CollectionChanged after each
 * change, so a bound grid can follow adds, removals, replacements and clears. Enumeration, Add,
 * Clear, Contains and CopyTo go through the container's ICollection view. Indexed access, Insert,
 * RemoveAt, IndexOf and Remove work with the container's iterators, starting from begin.
 * stable_sort reorders the items in place and raises no event, and Dispose releases the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.VisualC.StlClr;
using InstEdNET;
using cliext;
using cliext.impl;

//***************************************************************************
// Observable list of file items, for binding to grids.
//***************************************************************************
internal class ObservableFileItemList : System.Collections.Generic.IList<FileItem>, INotifyCollectionChanged, IStableSortable, IDisposable
{
    /// <summary>
    /// This is the same object as _ilist; it is kept separately for iterator operations and the
    /// size field.
    /// </summary>
    private readonly FileItemContainer _container;
    private ICollection<FileItem> _ilist;
    private NotifyCollectionChangedEventHandler _collection_changed_handler;

    public ObservableFileItemList()
    {
        _container = new FileItemContainer();
        _ilist = _container;
    }

    public virtual IEnumerator<FileItem> GetEnumerator()
    {
        return _ilist.GetEnumerator();
    }

    public virtual IEnumerator GetEnumeratorOld()
    {
        return _ilist.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumeratorOld();
    }

    public virtual void Add(FileItem item)
    {
        _ilist.Add(item);
        // The Add event carries no index.
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
    }

    public virtual void Clear()
    {
        _ilist.Clear();
        // Reset tells listeners to read the whole list again instead of applying a single change.
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public virtual int Count
    {
        // Count reads the container's size field directly instead of going through _ilist.
        get { return _container._Mysize; }
    }

    public virtual bool IsReadOnly
    {
        get { return false; }
    }

    public virtual bool Contains(FileItem item)
    {
        return _ilist.Contains(item);
    }

    public virtual void CopyTo(FileItem[] item, int index)
    {
        _ilist.CopyTo(item, index);
    }

    public virtual bool Remove(FileItem item)
    {
        // The index follows iter, so the Remove event reports the position the item had before it
        // was erased.
        int index = 0;
        FileItemIterator iter = _container.begin();
        FileItemIterator last = _container.end();
        // The end iterator is refreshed after every step so the comparison always
        // uses the container's current end.
        while (iter.op_Inequality(ref last))
        {
            // Only the first match is erased; later duplicates stay in the list.
            if (Module1.AreComparableEqual(iter.get_ref(), item))
            {
                // The item is erased before the event is raised, so listeners see the list without
                // it.
                _container.erase(iter);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
                return true;
            }
            iter = FileItemIterator.op_Increment(ref iter);
            index++;
            last = _container.end();
        }
        return false;
    }

    public virtual FileItem this[int index]
    {
        get
        {
            FileItemIterator iter = _container.begin();
            // The index is not range-checked here; a valid position must be passed.
            Module1.MoveFileIterator(ref iter, index);
            return iter.get_ref();
        }
        set
        {
            FileItemIterator iter = _container.begin();
            Module1.MoveFileIterator(ref iter, index);
            object old_item = iter.get_ref();
            // The new item is written into the existing position, and the Replace event carries
            // both the new item and the old one.
            iter.get_ref() = value;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old_item));
        }
    }

    public virtual int IndexOf(FileItem item)
    {
        FileItemIterator last = default(FileItemIterator);
        // An end iterator is built from the container's head node to bound the search.
        last._Mynode = _container._Myhead;
        FileItemIterator found = Module1.FindFileItemIterator(_container.begin(), last, ref item);
        // When the item is not found, the search returns the end, so the count equals Count and
        // -1 is returned instead.
        int index = Module1.CountFileRange(_container.begin(), found);
        // With three items, a match at the second position counts 1 and returns 1; no match
        // reaches the end, counts 3 and returns -1.
        return index < Count ? index : -1;
    }

    public virtual void Insert(int index, FileItem item)
    {
        FileItemIterator iter = _container.begin();
        Module1.MoveFileIterator(ref iter, index);
        // The item is placed before the element iter points to, so it takes the position index.
        _container.insert(iter, item);
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
    }

    public virtual void RemoveAt(int index)
    {
        FileItemIterator iter = _container.begin();
        Module1.MoveFileIterator(ref iter, index);
        // The item is read before the erase so the Remove event can report it.
        object old_item = iter.get_ref();
        _container.erase(iter);
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, old_item, index));
    }

    public virtual event NotifyCollectionChangedEventHandler CollectionChanged
    {
        add { _collection_changed_handler = (NotifyCollectionChangedEventHandler)Delegate.Combine(_collection_changed_handler, value); }
        remove { _collection_changed_handler = (NotifyCollectionChangedEventHandler)Delegate.Remove(_collection_changed_handler, value); }
    }

    private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
    {
        if (_collection_changed_handler != null) _collection_changed_handler(this, args);
    }

    public void Refresh()
    {
    }

    public void stable_sort(IComparer comparer)
    {
        // Enumerable.OrderBy is a stable sort; the sorted values are written back node by node.
        FileItem[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(this, item => item, Comparer<FileItem>.Create((x, y) => comparer.Compare(x, y))));
        int index = 0;
        FileItemIterator last = _container.end();
        for (FileItemIterator iter = _container.begin(); iter.op_Inequality(ref last); iter = FileItemIterator.op_Increment(ref iter))
        {
            // The array has one entry per item, so the index stays in range as each position
            // receives its sorted item.
            iter.get_ref() = sorted[index++];
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The container is released only on the explicit Dispose path.
            _container.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Dispose(true) has already done the cleanup, so finalization is suppressed.
        GC.SuppressFinalize(this);
    }
}
