namespace cliext
{
using Microsoft.VisualC.StlClr;

namespace impl
{	// private base classes

internal class MediaItemListBase : NodeListBase, System.Collections.Generic.ICollection<InstEdNET.MediaItem>, System.Collections.Generic.IEnumerable<InstEdNET.MediaItem>
	{	// base class for transparent list container
	public MediaItemListBase(MediaItemListBase _Right)
		: base(_Right)
		{	// construct by copying a list
		}

	public MediaItemListBase()
		{	// construct empty sequence
		}

	int System.Collections.Generic.ICollection<InstEdNET.MediaItem>.Count
		{	// return length of sequence
		get
			{
			return (_Mysize);
			}
		}

	bool System.Collections.Generic.ICollection<InstEdNET.MediaItem>.IsReadOnly
		{	// return true if collection is read-only
		get
			{
			return (false);
			}
		}

	void System.Collections.Generic.ICollection<InstEdNET.MediaItem>.CopyTo(InstEdNET.MediaItem[] _Dest, int _First)
		{	// copy [0, _Count) to array
		int _Count = _Mysize;
		MediaItemNode _Node = _Myhead;
		// Fills the array backwards, walking prev from the head sentinel, so index
		// _First+_Mysize-1 gets the last node. It throws if the array has too little room after
		// _First.
		while (0 <= --_Count)
			_Dest[_Count + _First] = (_Node = _Node.prev_node())._Myval;
		}

	System.Collections.Generic.IEnumerator<InstEdNET.MediaItem> System.Collections.Generic.IEnumerable<InstEdNET.MediaItem>.GetEnumerator()
		{	// return enumerator
		// Enumeration starts at the first real node; the head is the sentinel.
		return (new ListEnumerator<InstEdNET.MediaItem>(_Myhead._Next));
		}

	void System.Collections.Generic.ICollection<InstEdNET.MediaItem>.Add(InstEdNET.MediaItem _Val)
		{	// append value to sequence
		// Inserting before the head sentinel appends the value at the tail.
		insert_node(_Myhead, 1, _Val);
		}

	void System.Collections.Generic.ICollection<InstEdNET.MediaItem>.Clear()
		{	// erase all
		clear();
		}

	bool System.Collections.Generic.ICollection<InstEdNET.MediaItem>.Contains(InstEdNET.MediaItem _Val)
		{	// test if _Val in sequence
		for (MediaItemNode _Node = _Myhead._Next;
			_Node != _Myhead; _Node = _Node.next_node())
			if (_Val.Equals(_Node._Myval))
				return (true);
		return (false);
		}

	bool System.Collections.Generic.ICollection<InstEdNET.MediaItem>.Remove(InstEdNET.MediaItem _Val)
		{	// remove first instance of _Val from sequence 
		for (MediaItemNode _Node = _Myhead._Next;
			_Node != _Myhead; _Node = _Node.next_node())
			if (_Val.Equals(_Node._Myval))
				{	// found an instance of _Val
				erase_node(_Node);
				return (true);
				}
		return (false);
		}
	}

internal class MediaItemList : MediaItemListBase
	{	// container for transparent list container
	public MediaItemList(MediaItemList _Right)
		: base(_Right)
		{	// construct by copying a list
		}

	public MediaItemList()
		{	// construct empty sequence
		}
	}
}

internal class MediaItemListContainer : cliext.impl.MediaItemList
	{	// transparent list container
	public MediaItemListContainer(MediaItemListContainer _Right)
		: base(_Right)
		{	// construct by copying a list
		}

	public MediaItemListContainer()
		{	// construct empty sequence
		}

	public override object Clone()
		{	// return a clone of the sequence
		return (new MediaItemListContainer(this));
		}
	}

internal struct BoolConstant
	{	// constant true value
	public static bool value = true;
	}
}
