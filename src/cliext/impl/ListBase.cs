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
        // TEMPLATE CLASS ListBase
        /// <summary>
        /// Circular doubly linked list of FileItem; the head sentinel holds no value, its _Next is
        /// the first element and its _Prev the last.
        /// </summary>
        internal class ListBase : IBidirectionalContainer<FileItem>, IEnumerable, IDisposable
        {
            internal FileItemNode _Myhead;	// pointer to head node
            internal int _Mysize;	// number of elements

            // constructors
            public ListBase()
            {	// construct empty sequence
                _Myhead = new FileItemNode(this);
                _Myhead._Head = _Myhead;
                _Myhead._Next = _Myhead;
                _Myhead._Prev = _Myhead;
            }

            public ListBase(IEnumerable<FileItem> _Right)
                : this()
            {	// construct by copying a sequence
                foreach (FileItem _Val in _Right)
                    insert_node(_Myhead, 1, _Val);
            }

            public virtual object Clone()
            {	// return a copy of the sequence
                return (new ListBase(this.Cast<FileItem>()));
            }

            // METHODS
            public FileItemIterator begin()
            {	// return iterator for beginning of sequence
                return (new FileItemIterator(_Myhead._Next));
            }

            public FileItemIterator end()
            {	// return iterator for end of sequence
                return (new FileItemIterator(_Myhead));
            }

            public void insert(FileItemIterator _Where, FileItem _Val)
            {	// insert _Val before _Where
                insert_node(_Where._Mynode, 1, _Val);
            }

            public void erase(FileItemIterator _Where)
            {	// erase element at _Where
                erase_node(_Where._Mynode);
            }

            public void clear()
            {	// erase all
                while (_Myhead._Next != _Myhead)
                    erase_node(_Myhead._Next);
            }

            internal void insert_node(FileItemNode _Where, int _Count, FileItem _Val)
            {	// insert _Count * _Val before _Where
                for (; 0 < _Count; --_Count)
                {	// link a new node between _Where._Prev and _Where
                    FileItemNode _Node = new FileItemNode(null);
                    _Node._Head = _Myhead;
                    _Node._Myval = _Val;
                    _Node._Next = _Where;
                    _Node._Prev = _Where._Prev;
                    _Where._Prev._Next = _Node;
                    _Where._Prev = _Node;
                    ++_Mysize;
                }
            }

            internal void erase_node(FileItemNode _Where)
            {	// unlink _Where; it then belongs to no list
                _Where._Prev._Next = _Where._Next;
                _Where._Next._Prev = _Where._Prev;
                _Where._Head = null;
                --_Mysize;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {	// return enumerator for the sequence
                return (new ListEnumerator<FileItem>(_Myhead._Next));
            }

            public void Dispose()
            {	// release the nodes
                clear();
            }
        }
    }
}
