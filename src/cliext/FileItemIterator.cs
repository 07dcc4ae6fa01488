/*
 * A writable bidirectional iterator over the FileItem node list, and the mutable counterpart of
 * the const iterator. It can be built from a node or from a ContainerBidirectionalIterator, and
 * converted back into one. It also offers static, operator-style methods for dereference,
 * increment and decrement. get_ref returns a reference into the node, so assigning through it
 * replaces the stored item in place. Every equality test requires both iterators to belong to the
 * same container and throws otherwise.
 */
using Microsoft.VisualC.StlClr.Generic;
using System;

namespace cliext
{
    // TEMPLATE CLASS bidIter
    internal struct FileItemIterator : Microsoft.VisualC.StlClr.Generic.IBidirectionalIterator<InstEdNET.FileItem>
    {	// wrap a list node as a bidirectional iterator
        internal cliext.impl.FileItemNode _Mynode;

        public FileItemIterator(Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<InstEdNET.FileItem> _Right)
        {	// construct from container iterator
            // The cast throws InvalidCastException if the container iterator's node is not a
            // FileItemNode.
            this._Mynode = (cliext.impl.FileItemNode)_Right.get_node();
        }

        public FileItemIterator(cliext.impl.FileItemNode _Node)
        {	// construct from node
            this._Mynode = _Node;
        }

        public void op_Implicit(ref Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<InstEdNET.FileItem> a)
        {	// convert to container iterator
            // The result is written into the caller's variable through ref instead of being
            // returned, and it wraps the same node this iterator holds.
            a = new Microsoft.VisualC.StlClr.Generic.ContainerBidirectionalIterator<InstEdNET.FileItem>(_Mynode);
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
            return (container() != null);
        }

        public object container()
        {	// get container pointer
            return (_Mynode == null ? null : _Mynode.container());
        }

        public void next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool equal_to(ref FileItemIterator _Right)
        {	// test for iterator equality
            // This overload compares the nodes directly; the interface overload below also
            // requires the other iterator's bias to be zero.
            if (container() != null && container() == _Right.container())
                return (_Mynode == _Right._Mynode);
            else
                throw new System.ArgumentException();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool equal_to(IInputIterator<InstEdNET.FileItem> _Right)
        {	// test for iterator equality
            if (container() != null && container() == _Right.container())
                return (0 == _Right.get_bias()
                    && this._Mynode == _Right.get_node());
            else
                throw new System.ArgumentException();
        }

        public ref InstEdNET.FileItem get_cref()
        {	// get const reference to object
            return ref _Mynode._Value;
        }

        public ref InstEdNET.FileItem get_ref()
        {	// get reference to object
            // Returns a ref to the node's value, so it.get_ref() = item replaces the stored item
            // without relinking any nodes; on the head node it throws.
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
        }

        public static ref InstEdNET.FileItem op_PointerDereference(ref FileItemIterator _Left)
        {	// iterator dereference
            return ref _Left.get_ref();
        }

        /// <summary>
        /// Takes the iterator by ref so that the caller's variable advances, and returns a copy at
        /// the new position, as ++it does.
        /// </summary>
        public static FileItemIterator op_Increment(ref FileItemIterator _Left)
        {	// preincrement iterator
            _Left.next();
            return (_Left);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool op_Equality(ref FileItemIterator _Right)
        {	// test for iterator equality
            return (equal_to(ref _Right));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool op_Inequality(ref FileItemIterator _Right)
        {	// test for iterator inequality
            // Follows equal_to's rule, so comparing with an iterator from another list throws
            // instead of reporting inequality.
            return (!equal_to(ref _Right));
        }

        public static FileItemIterator op_Decrement(ref FileItemIterator _Left)
        {	// predecrement iterator
            // Throws at the first element, because prev_node will not step back onto the head.
            _Left.prev();
            return (_Left);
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
        {
            return ref get_ref();
        }

        void IBidirectionalIterator<InstEdNET.FileItem>.prev()
        {
            prev();
        }
    }
}
