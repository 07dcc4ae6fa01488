/*
 * A node of NodeListBase's MediaItem list, where the container is reached through the head
 * sentinel. NodeListBase creates that sentinel as the only node with itself as owner. Erasing a
 * node clears its _Head, after which it reports no container and refuses navigation and value
 * access.
 */
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS list node
        internal class MediaItemNode : INode<InstEdNET.MediaItem>
        {	// class for list container nodes
            public IBidirectionalContainer<InstEdNET.MediaItem> _Mycont;
            public MediaItemNode _Head;
            public MediaItemNode _Next;
            public MediaItemNode _Prev;
            public InstEdNET.MediaItem _Myval;

            // constructors
            public MediaItemNode(IBidirectionalContainer<InstEdNET.MediaItem> _Owner)
            {
                this._Mycont = _Owner;
            }

            public IBidirectionalContainer<InstEdNET.MediaItem> container()
            {	// get container pointer
                // Element nodes hold no owner themselves, so the lookup goes through _Head. An
                // erased node gets null.
                return (_Head == null ? null : _Head._Mycont);
            }

            public bool is_head()
            {	// test if head node
                return (_Mycont != null);
            }

            public MediaItemNode next_node()
            {	// get successor pointer
                // This throws on the head and on unlinked nodes. From the last element it yields
                // the head, which is end().
                if (this != _Head && _Head != null)
                    return (this._Next);
                else
                    throw new System.InvalidOperationException();
            }

            public MediaItemNode prev_node()
            {	// get predecessor pointer
                // Moving back from the first element would land on the sentinel, so that throws.
                if (_Prev != _Head && _Head != null)
                    return (_Prev);
                else
                    throw new System.InvalidOperationException();
            }

            public ref InstEdNET.MediaItem _Value
            {	// get value
                get
                {
                    // This returns a ref, so callers can replace the stored MediaItem in place.
                    if (this != _Head && _Head != null)
                        return ref _Myval;
                    else
                        throw new System.InvalidOperationException();
                }
            }

            INode<InstEdNET.MediaItem> INode<InstEdNET.MediaItem>.next_node()
            {
                return (next_node());
            }

            INode<InstEdNET.MediaItem> INode<InstEdNET.MediaItem>.prev_node()
            {
                return (prev_node());
            }
        }
    }
}
