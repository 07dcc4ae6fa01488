using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.VisualC.StlClr;


/// <summary>
/// Wraps a MediaItemListContainer as a mutable IList and raises CollectionChanged after each
/// mutation made through this wrapper; changes made directly on the container raise nothing.
/// </summary>
internal class ObservableMediaItemList : IList<InstEdNET.MediaItem>, INotifyCollectionChanged, IStableSortable, System.IDisposable
{	// wrap StlClr::list<Value> as mutable ICollection
private readonly cliext.MediaItemListContainer _container;
public ObservableMediaItemList()
	{	// construct over an empty list
	this._container = new cliext.MediaItemListContainer();
	this._ilist = this._container;
	}

private ICollection<InstEdNET.MediaItem> _ilist;	// pointer to interface to wrapped container
public virtual System.Collections.Generic.IEnumerator<InstEdNET.MediaItem> GetEnumerator()
	{	// return wrapped enumerator
	return (this._ilist.GetEnumerator());
	}

public virtual System.Collections.IEnumerator GetEnumeratorOld()
	{	// return wrapped enumerator
	return (this._ilist.GetEnumerator());
	}

System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{	// return non-generic enumerator
			return (this.GetEnumeratorOld());
			}

private NotifyCollectionChangedEventHandler _collection_changed_handler;
public virtual void Add(InstEdNET.MediaItem item)
	{	// add object to wrapped container
	this._ilist.Add(item);
    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
	}

public virtual void Clear()
	{	// clear wrapped container
	this._ilist.Clear();
    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
	}

public virtual int Count
			{	// determine number of elements
			// Reads the container's own size field instead of going through _ilist, so it stays
			// current even when the container is changed directly.
			get { return (this._container._Mysize); }
			}

public virtual bool IsReadOnly
	{	// return false since mutations allowed
	get { return (false); }
	}

public virtual bool Contains(InstEdNET.MediaItem item)
	{	// return true if object is in wrapped container
	return (this._ilist.Contains(item));
	}

public virtual void CopyTo(InstEdNET.MediaItem[] item, int index)
	{	// copy [0, _Count) to array
	this._ilist.CopyTo(item, index);
	}

public virtual bool Remove(InstEdNET.MediaItem item)
	{	// remove first occurrence, if any
	int i = 0;
    // Matches by reference identity rather than Equals, so only the exact instance passed in is
    // removed, and i counts nodes passed to give the index for the Remove event.
    for (cliext.MediaItemIterator _Where = this._container.begin(), _Last = this._container.end(); _Where.op_Inequality(ref _Last); )
        {
        if (_Where.get_ref() == item)
            {
            this._container.erase(_Where);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, i));
            return (true);
            }

        _Where = cliext.MediaItemIterator.op_Increment(ref _Where);
        ++i;
        // The end iterator is fetched again after each step rather than cached once.
        _Last = this._container.end();
        }


	return (false);
	}

public virtual InstEdNET.MediaItem this[int index]
		{	// define element indexed property
		get
			{	// get element
			cliext.MediaItemIterator _It = this._container.begin();
			// Indexing walks the linked list from the head, so each access costs O(index).
			Module1.MoveMediaIterator(ref _It, index);
			return (_It.get_ref());
			}
		set
			{	// set element
			cliext.MediaItemIterator _It = this._container.begin();
			Module1.MoveMediaIterator(ref _It, index);
            // The old value is read before the node is overwritten so the Replace event can carry
            // both items.
            object old = _It.get_ref();
			_It.get_ref() = value;
            // The Replace event carries no index.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old));
			}
		}

public virtual int IndexOf(InstEdNET.MediaItem item)
	{	// index of first occurrence, -1 if none
	cliext.MediaItemIterator _Where;
	cliext.MediaItemIterator _Last = new cliext.MediaItemIterator();
	_Last._Mynode = this._container._Myhead;
	_Where = Module1.FindMediaItemIterator(this._container.begin(), _Last, ref item);
	// When the item is absent the search stops at the head sentinel, so the count is the distance
	// from begin to the end position, which equals Count.
	int _Index = Module1.CountMediaItemRange(this._container.begin(), _Where);
	return (_Index < Count ? _Index : -1);
	}

public virtual void Insert(int index, InstEdNET.MediaItem item)
	{	// insert item before specified position
	cliext.MediaItemIterator _It = this._container.begin();
	Module1.MoveMediaIterator(ref _It, index);
	// Inserts before the node at index; the Add event reports that same index.
	this._container.insert(_It, item);
    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
	}

public virtual void RemoveAt(int index)
	{	// remove element at specified position
	cliext.MediaItemIterator _It = this._container.begin();
	Module1.MoveMediaIterator(ref _It, index);
    // The value is read before erase so the Remove event can still report the item.
    object item = _It.get_ref();
	this._container.erase(_It);
    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));


	}
#region INotifyCollectionChanged Members

public virtual event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
            _collection_changed_handler = (NotifyCollectionChangedEventHandler)System.Delegate.Combine(_collection_changed_handler, value);
            }
            remove
            {
            _collection_changed_handler = (NotifyCollectionChangedEventHandler)System.Delegate.Remove(_collection_changed_handler, value);
            }
        }
    #endregion

private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
            {
            // With no subscribers the event is skipped.
            if (_collection_changed_handler != null)
                _collection_changed_handler(this, args);
            }

protected virtual void Dispose(bool _Disposing)
			{	// clean up
			if (_Disposing)
				{	// destroy nongarbage resources
				this._container.Dispose();
				}
			}

public void Dispose()
			{	// dispose of object
			Dispose(true);
			System.GC.SuppressFinalize(this);
			}

public void DoNothing()
	{}

public void stable_sort(System.Collections.IComparer comparer)
	{	// reorder the values in place; equal values keep their order
	InstEdNET.MediaItem[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(this, item => item, Comparer<InstEdNET.MediaItem>.Create((x, y) => comparer.Compare(x, y))));
	int i = 0;
	cliext.MediaItemIterator _Last = this._container.end();
	for (cliext.MediaItemIterator _It = this._container.begin(); _It.op_Inequality(ref _Last); _It = cliext.MediaItemIterator.op_Increment(ref _It))
		_It.get_ref() = sorted[i++];
	}
};
