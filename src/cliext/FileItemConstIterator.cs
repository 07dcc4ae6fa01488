/*
 * A read-only bidirectional iterator over a linked list of FileItem nodes. It holds the current
 * node, moves with next and prev along the node's own links, and reads values through get_cref.
 * Two iterators can only be compared when they belong to the same container, and the bias is
 * always zero. A request for a writable reference through IOutputIterator is refused, which keeps
 * the iterator read-only.
 */
using System;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
    // TEMPLATE CLASS bidIter
    internal struct FileItemConstIterator : IBidirectionalIterator<InstEdNET.FileItem>
    {	// wrap a list node as a read-only bidirectional iterator
        internal impl.FileItemNode _Mynode;

        public FileItemConstIterator(impl.FileItemNode _Node)
        {	// construct from node
            _Mynode = _Node;
        }

        public int get_bias()
        {	// get bias
            return (0);
        }

        public object get_node()
        {	// get node pointer
            return (_Mynode);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool valid()
        {	// test if valid
            // An iterator whose node is null, or whose node has no head link, has no container and
            // counts as invalid.
            return (container() != null);
        }

        public object container()
        {	// get container pointer
            return (_Mynode == null ? null : _Mynode.container());
        }

        public void next()
        {	// increment
            // next_node throws InvalidOperationException on the head node, so advancing past the
            // end is an error rather than a wraparound.
            _Mynode = _Mynode.next_node();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool equal_to(IInputIterator<InstEdNET.FileItem> _Right)
        {	// test for iterator equality
            // Comparing iterators from different lists, or comparing an invalid iterator, throws
            // ArgumentException instead of returning false.
            if (container() != null && container() == _Right.container())
                return (0 == _Right.get_bias()
                    && this._Mynode == _Right.get_node());
            else
                throw new System.ArgumentException();
        }

        public ref InstEdNET.FileItem get_cref()
        {	// get const reference to object
            // _Value throws on the head node, so dereferencing the end position fails.
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            // Stepping back from the end gives the last element; stepping back from the first
            // element throws, because its predecessor is the head node.
            _Mynode = _Mynode.prev_node();
        }

        int IBaseIterator<InstEdNET.FileItem>.get_bias()
        {
            return (0);
        }

        object IBaseIterator<InstEdNET.FileItem>.get_node()
        {
            return (_Mynode);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool IBaseIterator<InstEdNET.FileItem>.valid()
        {
            return (container() != null);
        }

        object IBaseIterator<InstEdNET.FileItem>.container()
        {
            return (container());
        }

        void IBaseIterator<InstEdNET.FileItem>.next()
        {
            next();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool IInputIterator<InstEdNET.FileItem>.equal_to(IInputIterator<InstEdNET.FileItem> _Right)
        {
            return (equal_to(_Right));
        }

        ref InstEdNET.FileItem IInputIterator<InstEdNET.FileItem>.get_cref()
        {
            return ref get_cref();
        }

        ref InstEdNET.FileItem IOutputIterator<InstEdNET.FileItem>.get_ref()
        {	// a const iterator gives no writable reference
            throw new System.InvalidOperationException();
        }

        void IBidirectionalIterator<InstEdNET.FileItem>.prev()
        {
            prev();
        }
    }
}
