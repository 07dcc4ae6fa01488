/*
 * A node in a doubly linked list of FileItem values that uses a head node as its sentinel. Each
 * node links to its neighbours and to the head, and only the head stores the owning container.
 * container reaches that owner through _Head. next_node refuses to move from the head, and
 * prev_node refuses to move onto it. Reading _Value on the head throws, so the head marks both
 * ends of the sequence.
 */
using Microsoft.VisualC.StlClr.Generic;
using System;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS list node
        internal class FileItemNode : Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem>
        {	// class for list container nodes
            /// <summary>
            /// Set only by the constructor; a non-null value is what marks a node as the head, as
            /// is_head shows.
            /// </summary>
            public Microsoft.VisualC.StlClr.Generic.IBidirectionalContainer<InstEdNET.FileItem> _Mycont;
            /// <summary>
            /// Each linked node points to its list's head; while this is null the node is not in a
            /// list, and every navigation member throws.
            /// </summary>
            public FileItemNode _Head;
            public FileItemNode _Next;
            public FileItemNode _Prev;
            public InstEdNET.FileItem _Myval;

            // constructors
            public FileItemNode(Microsoft.VisualC.StlClr.Generic.IBidirectionalContainer<InstEdNET.FileItem> _Owner)
            {
                this._Mycont = _Owner;
            }

            public Microsoft.VisualC.StlClr.Generic.IBidirectionalContainer<InstEdNET.FileItem> container()
            {	// get container pointer
                // An element node has no _Mycont of its own, so the container is read from its
                // head.
                return (_Head == null ? null : _Head._Mycont);
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool is_head()
            {	// test if head node
                return (_Mycont != null);
            }

            public FileItemNode next_node()
            {	// get successor pointer
                // Moving forward is refused from the head itself but allowed onto it, so the last
                // element's successor is the head, which serves as the end position.
                if (this != _Head && _Head != null)
                    return (this._Next);
                else
                    throw new System.InvalidOperationException();
            }

            public FileItemNode prev_node()
            {	// get predecessor pointer
                // Moving back is refused when the predecessor is the head, so the first element
                // has no previous position; from the head, this gives the last element.
                if (_Prev != _Head && _Head != null)
                    return (_Prev);
                else
                    throw new System.InvalidOperationException();
            }

            public virtual ref InstEdNET.FileItem _Value
            {	// get value
                get
                {
                    // Returns a ref so callers can replace the stored value in place; the head
                    // holds no value, so it throws.
                    if (this != _Head && _Head != null)
                        return ref _Myval;
                    else
                        throw new System.InvalidOperationException();
                }
            }

            Microsoft.VisualC.StlClr.Generic.IBidirectionalContainer<InstEdNET.FileItem> Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem>.container()
            {
                return (container());
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            bool Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem>.is_head()
            {
                return (_Mycont != null);
            }

            Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem> Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem>.next_node()
            {
                return (next_node());
            }

            Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem> Microsoft.VisualC.StlClr.Generic.INode<InstEdNET.FileItem>.prev_node()
            {
                return (prev_node());
            }
        }
    }
}
