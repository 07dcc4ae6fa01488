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
        // TEMPLATE CLASS NodeListBase
        /// <summary>
        /// Circular doubly linked list of MediaItem; the head sentinel holds no value, its _Next is
        /// the first element and its _Prev the last.
        /// </summary>
        internal class NodeListBase : IBidirectionalContainer<MediaItem>, IEnumerable, IDisposable
        {
            internal MediaItemNode _Myhead;	// pointer to head node
            internal int _Mysize;	// number of elements

            // constructors
            public NodeListBase()
            {	// construct empty sequence
                _Myhead = new MediaItemNode(this);
                _Myhead._Head = _Myhead;
                _Myhead._Next = _Myhead;
                _Myhead._Prev = _Myhead;
            }

            public NodeListBase(IEnumerable<MediaItem> _Right)
                : this()
            {	// construct by copying a sequence
                foreach (MediaItem _Val in _Right)
                    insert_node(_Myhead, 1, _Val);
            }

            public virtual object Clone()
            {	// return a copy of the sequence
                return (new NodeListBase(this.Cast<MediaItem>()));
            }

            // METHODS
            public MediaItemIterator begin()
            {	// return iterator for beginning of sequence
                return (new MediaItemIterator(_Myhead._Next));
            }

            public MediaItemIterator end()
            {	// return iterator for end of sequence
                return (new MediaItemIterator(_Myhead));
            }

            public void insert(MediaItemIterator _Where, MediaItem _Val)
            {	// insert _Val before _Where
                insert_node(_Where._Mynode, 1, _Val);
            }

            public void erase(MediaItemIterator _Where)
            {	// erase element at _Where
                erase_node(_Where._Mynode);
            }

            public void clear()
            {	// erase all
                while (_Myhead._Next != _Myhead)
                    erase_node(_Myhead._Next);
            }

            internal void insert_node(MediaItemNode _Where, int _Count, MediaItem _Val)
            {	// insert _Count * _Val before _Where
                for (; 0 < _Count; --_Count)
                {	// link a new node between _Where._Prev and _Where
                    MediaItemNode _Node = new MediaItemNode(null);
                    _Node._Head = _Myhead;
                    _Node._Myval = _Val;
                    _Node._Next = _Where;
                    _Node._Prev = _Where._Prev;
                    _Where._Prev._Next = _Node;
                    _Where._Prev = _Node;
                    ++_Mysize;
                }
            }

            internal void erase_node(MediaItemNode _Where)
            {	// unlink _Where; it then belongs to no list
                _Where._Prev._Next = _Where._Next;
                _Where._Next._Prev = _Where._Prev;
                _Where._Head = null;
                --_Mysize;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {	// return enumerator for the sequence
                return (new ListEnumerator<MediaItem>(_Myhead._Next));
            }

            public void Dispose()
            {	// release the nodes
                clear();
            }
        }
    }
}
