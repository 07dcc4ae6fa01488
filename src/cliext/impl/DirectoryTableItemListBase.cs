using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using InstEdNET;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS DirectoryTableItemListBase
        /// <summary>
        /// Circular doubly linked list of DirectoryTableItem (directory table entries); the head sentinel holds no value, its _Next is
        /// the first element and its _Prev the last.
        /// </summary>
        internal class DirectoryTableItemListBase : IBidirectionalContainer<DirectoryTableItem>, IEnumerable, IDisposable
        {
            internal DirectoryTableItemNode _Myhead;	// pointer to head node
            internal int _Mysize;	// number of elements

            // constructors
            public DirectoryTableItemListBase()
            {	// construct empty sequence
                _Myhead = new DirectoryTableItemNode(this);
                _Myhead._Head = _Myhead;
                _Myhead._Next = _Myhead;
                _Myhead._Prev = _Myhead;
            }

            public DirectoryTableItemListBase(IEnumerable<DirectoryTableItem> _Right)
                : this()
            {	// construct by copying a sequence
                foreach (DirectoryTableItem _Val in _Right)
                    insert_node(_Myhead, 1, _Val);
            }

            public virtual object Clone()
            {	// return a copy of the sequence
                return (new DirectoryTableItemListBase(this.Cast<DirectoryTableItem>()));
            }

            // METHODS
            public DirectoryTableItemIterator begin()
            {	// return iterator for beginning of sequence
                return (new DirectoryTableItemIterator(_Myhead._Next));
            }

            public DirectoryTableItemIterator end()
            {	// return iterator for end of sequence
                return (new DirectoryTableItemIterator(_Myhead));
            }

            public void insert(DirectoryTableItemIterator _Where, DirectoryTableItem _Val)
            {	// insert _Val before _Where
                insert_node(_Where._Mynode, 1, _Val);
            }

            public void erase(DirectoryTableItemIterator _Where)
            {	// erase element at _Where
                erase_node(_Where._Mynode);
            }

            public void clear()
            {	// erase all
                while (_Myhead._Next != _Myhead)
                    erase_node(_Myhead._Next);
            }

            internal void insert_node(DirectoryTableItemNode _Where, int _Count, DirectoryTableItem _Val)
            {	// insert _Count * _Val before _Where
                for (; 0 < _Count; --_Count)
                {	// link a new node between _Where._Prev and _Where
                    DirectoryTableItemNode _Node = new DirectoryTableItemNode(null);
                    _Node._Head = _Myhead;
                    _Node._Myval = _Val;
                    _Node._Next = _Where;
                    _Node._Prev = _Where._Prev;
                    _Where._Prev._Next = _Node;
                    _Where._Prev = _Node;
                    ++_Mysize;
                }
            }

            internal void erase_node(DirectoryTableItemNode _Where)
            {	// unlink _Where; it then belongs to no list
                _Where._Prev._Next = _Where._Next;
                _Where._Next._Prev = _Where._Prev;
                _Where._Head = null;
                --_Mysize;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {	// return enumerator for the sequence
                return (new ListEnumerator<DirectoryTableItem>(_Myhead._Next));
            }

            public void Dispose()
            {	// release the nodes
                clear();
            }
        }
    }
}
