/*
 * A node of the DirectoryTableItem linked list. The list builds its head sentinel with itself as
 * owner and builds element nodes with a null owner. Every linked node points at that head through
 * _Head, so container lookups and navigation checks go through it. erase_node sets _Head to null,
 * after which container() returns null and both navigation and value access throw.
 */
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS list node
        internal class DirectoryTableItemNode : INode<InstEdNET.DirectoryTableItem>
        {	// class for list container nodes
            public IBidirectionalContainer<InstEdNET.DirectoryTableItem> _Mycont;
            public DirectoryTableItemNode _Head;
            public DirectoryTableItemNode _Next;
            public DirectoryTableItemNode _Prev;
            public InstEdNET.DirectoryTableItem _Myval;

            // constructors
            public DirectoryTableItemNode(IBidirectionalContainer<InstEdNET.DirectoryTableItem> _Owner)
            {
                this._Mycont = _Owner;
            }

            public IBidirectionalContainer<InstEdNET.DirectoryTableItem> container()
            {	// get container pointer
                return (_Head == null ? null : _Head._Mycont);
            }

            public bool is_head()
            {	// test if head node
                // Only the head is built with an owner, so element nodes fail this test.
                return (_Mycont != null);
            }

            public DirectoryTableItemNode next_node()
            {	// get successor pointer
                // Stepping from the head or from an erased node throws. From the last element this
                // returns the head, which is the end() position.
                if (this != _Head && _Head != null)
                    return (this._Next);
                else
                    throw new System.InvalidOperationException();
            }

            public DirectoryTableItemNode prev_node()
            {	// get predecessor pointer
                // This throws when the predecessor is the head, so stepping back from the first
                // element is refused.
                if (_Prev != _Head && _Head != null)
                    return (_Prev);
                else
                    throw new System.InvalidOperationException();
            }

            public ref InstEdNET.DirectoryTableItem _Value
            {	// get value
                get
                {
                    // The head sentinel holds no value, so reading through it throws, just as
                    // reading an erased node does.
                    if (this != _Head && _Head != null)
                        return ref _Myval;
                    else
                        throw new System.InvalidOperationException();
                }
            }

            INode<InstEdNET.DirectoryTableItem> INode<InstEdNET.DirectoryTableItem>.next_node()
            {
                return (next_node());
            }

            INode<InstEdNET.DirectoryTableItem> INode<InstEdNET.DirectoryTableItem>.prev_node()
            {
                return (prev_node());
            }
        }
    }
}
