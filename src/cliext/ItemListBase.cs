/*
 * Exposes the DirectoryTableItem linked list as a generic ICollection, mapping each member onto
 * the base list's head node, _Mysize field and node insert and erase helpers. Enumeration starts
 * at the element after the head. Contains and Remove compare items with Equals and act on the
 * first match only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InstEdNET;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS ItemListBase
        internal class ItemListBase : DirectoryTableItemListBase,
            System.Collections.Generic.ICollection<DirectoryTableItem>,
            System.Collections.Generic.IEnumerable<DirectoryTableItem>
        {
            // constructors
            public ItemListBase(ItemListBase _Right)
                : base(_Right)
            { }

        public ItemListBase()
                : base()
            { }

        int System.Collections.Generic.ICollection<DirectoryTableItem>.Count
                {	// return length of sequence
                get { return (_Mysize); }
            }

            bool System.Collections.Generic.ICollection<DirectoryTableItem>.IsReadOnly
            {	// test if container is read-only
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return (false); }
        }

        void System.Collections.Generic.ICollection<DirectoryTableItem>.CopyTo(DirectoryTableItem[] _Dest, int _First)
        {	// copy sequence from [_First, ...)
            DirectoryTableItemNode _Node = _Myhead;
                // Fills the array from the back: the first step from the head reaches the last
                // element. With 3 items and _First 2, it writes indexes 4, 3 and 2, in that order.
                for (int _Idx = _Mysize; 0 <= --_Idx; )
                {	// add an element
                _Node = _Node.prev_node();
                    _Dest[_Idx + _First] = _Node._Myval;
                }
            }

            System.Collections.Generic.IEnumerator<DirectoryTableItem> System.Collections.Generic.IEnumerable<DirectoryTableItem>.GetEnumerator()
            {	// return enumerator
                // Starts at the head's successor, which is the first element, or the head itself
                // when the list is empty.
                return (new Microsoft.VisualC.StlClr.ListEnumerator<DirectoryTableItem>(_Myhead._Next));
            }

            // METHODS
            void System.Collections.Generic.ICollection<DirectoryTableItem>.Add(DirectoryTableItem _Val)
            {	// push node at end
                // The head sits after the last element, so inserting at the head appends the value
                // to the end.
                insert_node(_Myhead, 1, _Val);
            }

            void System.Collections.Generic.ICollection<DirectoryTableItem>.Clear()
            {	// erase all
                clear();
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            bool System.Collections.Generic.ICollection<DirectoryTableItem>.Contains(DirectoryTableItem _Val)
            {	// find node with value
                for (DirectoryTableItemNode _Pnode = _Myhead._Next;
                        _Pnode != _Myhead; _Pnode = _Pnode.next_node())
                    if (_Val.Equals(_Pnode._Myval))
                        return (true);
                return (false);
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            bool System.Collections.Generic.ICollection<DirectoryTableItem>.Remove(DirectoryTableItem _Val)
            {	// find node with value
                for (DirectoryTableItemNode _Pnode = _Myhead._Next;
                        _Pnode != _Myhead; _Pnode = _Pnode.next_node())
                    if (_Val.Equals(_Pnode._Myval))
                    {	// erase node and return
                        // Only the first match is erased; any later equal items stay in the list.
                        erase_node(_Pnode);
                        return (true);
                    }
                return (false);
            }
        };
    }
}
