using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using System.Runtime.InteropServices;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;

using InstEdNET;

/// <summary>
/// IList view over a linked list that raises collection change events for each edit; indexed access
/// walks from the start, so it costs time in proportion to the index.
/// </summary>
internal class ObservableItemList :
    System.Collections.Generic.IList<DirectoryTableItem>,
    System.Collections.Specialized.INotifyCollectionChanged,
    IStableSortable,
    IDisposable
{	// wrap std::list<DirectoryTableItem> container as IList
    public ObservableItemList()
    {	// construct over an empty list
        _container = new cliext.CloneableItemList();
        _ilist = _container;
    }

    public virtual System.Collections.Generic.IEnumerator<DirectoryTableItem> GetEnumerator()
    {	// assemble an IEnumerator wrapper and return it
        return (_ilist.GetEnumerator());
    }

    public virtual System.Collections.IEnumerator GetEnumeratorOld()
    {	// assemble an IEnumerator wrapper and return it (obsolete)
        return (_ilist.GetEnumerator());
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {	// assemble an IEnumerator wrapper and return it (obsolete)
            return (this.GetEnumeratorOld());
        }
    public virtual void Add(DirectoryTableItem item)
    {	// push an element
        _ilist.Add(item);
        // Raised after the list changes, so handlers see the new item already present.
        this.OnCollectionChanged(
            new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, 
            item));
    }

    public virtual void Clear()
    {	// erase all
        _ilist.Clear();
        // Reset carries no items, so listeners must re-read the whole list.
        this.OnCollectionChanged(
            new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
    }

    public virtual int Count
    {	// return length
        // Reads the size straight from the container rather than through the interface view.
        get { return (_container._Mysize); }
    }

    public virtual bool IsReadOnly
    {	// test if container is read-only
        get { return (false); }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Contains(DirectoryTableItem item)
    {	// test if value is in container
        return (_ilist.Contains(item));
    }

    public virtual void CopyTo(DirectoryTableItem[] item, int index)
    {	// copy contents to array
        _ilist.CopyTo(item, index);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Remove(DirectoryTableItem item)
    {	// erase element matching value
        int pos = 0;
        cliext.DirectoryTableItemIterator last = _container.end();
        // The end iterator is fetched again on each step, and pos counts along so the Remove event
        // can report the index.
        for (cliext.DirectoryTableItemIterator it = _container.begin(); it.op_Inequality(ref last); it = cliext.DirectoryTableItemIterator.op_Increment(ref it), ++pos, last = _container.end())
            if (it.get_ref() == item)
            {
                _container.erase(it);
                // Raised only after the erase, with the index the item had before it was removed.
                this.OnCollectionChanged(
                    new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove,
                    item, pos));
                // found a match, erase it
                return (true);
            }
        return (false);
    }

    public virtual DirectoryTableItem this[int index]
    {	// get from / set to container position
        get
        {	// return designated item
            cliext.DirectoryTableItemIterator it = _container.begin();
            Module1.MoveDirectoryIterator(ref it, index);
            return (it.get_ref());
        }

        set
        {	// set designated item
            cliext.DirectoryTableItemIterator it = _container.begin();
            Module1.MoveDirectoryIterator(ref it, index);
            // The old value is captured before the overwrite so Replace can report both.
            object old_obj = it.get_ref();
            it.get_ref() = value;
            this.OnCollectionChanged(
                new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Replace,
                value, old_obj));
        }
    }

    public virtual int IndexOf(DirectoryTableItem item)
    {	// return index of element matching value
        // The index is the distance from the start to the first match; a missing item gives the
        // distance to the end, which equals Count, so -1 is returned instead.
        int index = Module1.CountDirectoryEntryRange
            (_container.begin(), Module1.FindDirectoryEntryIterator(_container.begin(), _container.end(), ref item));
        return (index < Count ? index : -1);
    }

    public virtual void Insert(int index, DirectoryTableItem item)
    {	// insert item before position
        // An index equal to Count moves to the end, so the item is appended.
        cliext.DirectoryTableItemIterator it = _container.begin();
        Module1.MoveDirectoryIterator
                (ref it,
                index);
        _container.insert(it, item);
        this.OnCollectionChanged(
            new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add,
            item, index));
    }

    public virtual void RemoveAt(int index)
    {	// erase item at position
        cliext.DirectoryTableItemIterator it = _container.begin();
        Module1.MoveDirectoryIterator
            (ref it,
            index);
        // Captured before the erase so the event can still name the removed item.
        Object rem_obj = it.get_ref();
        _container.erase(it);
        this.OnCollectionChanged(
            new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove,
            rem_obj, index));
    }

    public virtual event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged
    {	// add
        add
        {	// add a change handler
            // Handlers are combined into one multicast delegate and run in the order they
            // subscribed.
            _collection_changed_handler = (System.Collections.Specialized.NotifyCollectionChangedEventHandler)
                Delegate.Combine(_collection_changed_handler, value);
        }

        // remove
        remove
        {	// remove a change handler
            _collection_changed_handler = (System.Collections.Specialized.NotifyCollectionChangedEventHandler)
                Delegate.Remove(_collection_changed_handler, value);
        }
    }

    void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {	// fire change events
        // Nothing is raised when no handler is subscribed.
        if (_collection_changed_handler != null)
        {
            _collection_changed_handler(this, args);
        }
    }

    readonly cliext.CloneableItemList _container;	// proxy object maintaining state
    System.Collections.Generic.ICollection<DirectoryTableItem> _ilist;	// stores underlying state

    System.Collections.Specialized.NotifyCollectionChangedEventHandler _collection_changed_handler;	// all registered change handlers

    public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
    /// <summary>
    /// Only the container is disposed; subscribed handlers are kept.
    /// </summary>
    protected virtual void Dispose(bool disposing) { if (disposing) { _container.Dispose(); } }

    public void DoNothing()
    { }

    public void stable_sort(System.Collections.IComparer comparer)
    {	// reorder the values in place; equal values keep their order
        DirectoryTableItem[] sorted = this.OrderBy(item => item, Comparer<DirectoryTableItem>.Create((x, y) => comparer.Compare(x, y))).ToArray();
        int i = 0;
        cliext.DirectoryTableItemIterator last = _container.end();
        for (cliext.DirectoryTableItemIterator it = _container.begin(); it.op_Inequality(ref last); it = cliext.DirectoryTableItemIterator.op_Increment(ref it))
            it.get_ref() = sorted[i++];
    }
}
