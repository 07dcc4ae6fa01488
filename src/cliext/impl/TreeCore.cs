using System;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS tree node
        internal class TreeNode<TKey, TMapped>
        {	// an element of an ordered map, linked to its neighbours in key order
            internal TreeNode<TKey, TMapped> _Next;
            internal TreeNode<TKey, TMapped> _Prev;
            internal GenericPair<TKey, TMapped> _Myval;
        }

        // TEMPLATE CLASS tree iterator
        /// <summary>
        /// Position in an ordered map; TIter is the map's own named iterator type.
        /// </summary>
        internal class TreeIteratorBase<TKey, TMapped, TIter>
            where TIter : TreeIteratorBase<TKey, TMapped, TIter>, new()
        {
            internal TreeNode<TKey, TMapped> _Mynode;

            public ref GenericPair<TKey, TMapped> get_ref()
            {	// get reference to the key and value
                return ref _Mynode._Myval;
            }

            public bool equal_to(ref TIter _Right)
            {	// test for iterator equality
                return (_Mynode == _Right._Mynode);
            }

            public bool op_Inequality(ref TIter _Right)
            {	// test for iterator inequality
                return (!equal_to(ref _Right));
            }

            public static TIter op_Increment(ref TIter _Left)
            {	// preincrement iterator
                _Left = new TIter { _Mynode = _Left._Mynode._Next };
                return (_Left);
            }
        }

        // TEMPLATE CLASS tree traits
        internal class TreeTraits<TKey, TMapped>
        {
            public static GenericPair<TKey, TMapped> make_value(TKey _Key, TMapped _Mapped)
            {	// make a map element from a key and a value
                return (new GenericPair<TKey, TMapped>(_Key, _Mapped));
            }
        }

        // TEMPLATE CLASS tree
        /// <summary>
        /// Ordered map with unique keys, kept in the order of a less-than predicate. The elements
        /// form a circular list behind a head sentinel (the end position), and a sorted index
        /// finds a key without walking the list.
        /// </summary>
        internal class TreeCore<TKey, TMapped, TIter> : IDisposable
            where TIter : TreeIteratorBase<TKey, TMapped, TIter>, new()
        {
            internal readonly TreeNode<TKey, TMapped> _Myhead = new TreeNode<TKey, TMapped>();
            private readonly SortedList<TKey, TreeNode<TKey, TMapped>> _Myindex;

            public TreeCore(BinaryDelegate<TKey, TKey, bool> _Pred)
            {	// construct empty map ordered by _Pred
                _Myhead._Next = _Myhead;
                _Myhead._Prev = _Myhead;
                _Myindex = new SortedList<TKey, TreeNode<TKey, TMapped>>(new KeyOrder(_Pred));
            }

            public TIter begin()
            {	// return iterator for beginning of sequence
                return (new TIter { _Mynode = _Myhead._Next });
            }

            public TIter end()
            {	// return iterator for end of sequence
                return (new TIter { _Mynode = _Myhead });
            }

            public TIter find(TKey _Keyval)
            {	// find the element with _Keyval, or end() when there is none
                TreeNode<TKey, TMapped> _Node;
                if (!_Myindex.TryGetValue(_Keyval, out _Node))
                    _Node = _Myhead;
                return (new TIter { _Mynode = _Node });
            }

            public void insert(ref GenericPair<TIter, bool> _Result, GenericPair<TKey, TMapped> _Val)
            {	// insert _Val unless its key is there; second tells whether it was added
                TreeNode<TKey, TMapped> _Node;
                bool _Added = !_Myindex.TryGetValue(_Val.first, out _Node);
                if (_Added)
                {	// link the new node before its successor in key order
                    _Node = new TreeNode<TKey, TMapped>();
                    _Node._Myval = _Val;
                    _Myindex.Add(_Val.first, _Node);
                    int _Idx = _Myindex.IndexOfKey(_Val.first) + 1;
                    TreeNode<TKey, TMapped> _Where = _Idx < _Myindex.Count ? _Myindex.Values[_Idx] : _Myhead;
                    _Node._Next = _Where;
                    _Node._Prev = _Where._Prev;
                    _Where._Prev._Next = _Node;
                    _Where._Prev = _Node;
                }
                _Result = new GenericPair<TIter, bool>(new TIter { _Mynode = _Node }, _Added);
            }

            public void Dispose()
            {	// erase all
                _Myindex.Clear();
                _Myhead._Next = _Myhead;
                _Myhead._Prev = _Myhead;
            }

            private class KeyOrder : IComparer<TKey>
            {	// three-way comparison made from the less-than predicate
                private readonly BinaryDelegate<TKey, TKey, bool> _Pred;

                public KeyOrder(BinaryDelegate<TKey, TKey, bool> _Pred_p)
                {
                    _Pred = _Pred_p;
                }

                public int Compare(TKey _Left, TKey _Right)
                {
                    return (_Pred(_Left, _Right) ? -1 : _Pred(_Right, _Left) ? 1 : 0);
                }
            }
        }
    }
}
