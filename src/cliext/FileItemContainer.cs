/*
 * Exposes a sentinel-headed circular list of FileItem nodes, held by ListBase, as an
 * ICollection<FileItem>. FileItemLinkedList and FileItemContainer add only copy constructors that
 * pass the source list down to ListBase, plus Clone. Every traversal starts at the head's next
 * node and stops on coming back to the head.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.VisualC.StlClr;
using InstEdNET;
using cliext;
using cliext.impl;

namespace cliext.impl
{
    //***************************************************************************
    // Linked list of file items exposed as a generic collection.
    //***************************************************************************
    internal class LinkedCollection : ListBase, ICollection<FileItem>, IEnumerable<FileItem>
    {
        public LinkedCollection(LinkedCollection _Right) : base(_Right)
        {
        }

        public LinkedCollection()
        {
        }

        int ICollection<FileItem>.Count
        {
            get { return _Mysize; }
        }

        bool ICollection<FileItem>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Walks backwards from the head via prev_node, so the last element lands at _First +
        /// _Mysize - 1 and the first at _First. With 3 items and _First 2, slots 4, 3 and 2 are
        /// filled in that order. The array size is not checked here.
        /// </summary>
        void ICollection<FileItem>.CopyTo(FileItem[] _Dest, int _First)
        {
            FileItemNode node = _Myhead;
            for (int idx = _Mysize - 1; idx >= 0; --idx)
            {
                node = node.prev_node();
                _Dest[idx + _First] = node._Myval;
            }
        }

        IEnumerator<FileItem> IEnumerable<FileItem>.GetEnumerator()
        {
            return new ListEnumerator<FileItem>(_Myhead._Next);
        }

        void ICollection<FileItem>.Add(FileItem _Val)
        {
            // Passes the head sentinel as the insert position with a count of one.
            insert_node(_Myhead, 1, _Val);
        }

        void ICollection<FileItem>.Clear()
        {
            clear();
        }

        bool ICollection<FileItem>.Contains(FileItem _Val)
        {
            for (FileItemNode node = _Myhead._Next; node != _Myhead; node = node.next_node())
            {
                if (_Val.Equals(node._Myval)) return true;
            }
            return false;
        }

        bool ICollection<FileItem>.Remove(FileItem _Val)
        {
            // Deletes only the first node whose value matches and then stops, so later duplicates
            // stay in the list.
            for (FileItemNode node = _Myhead._Next; node != _Myhead; node = node.next_node())
            {
                if (_Val.Equals(node._Myval))
                {
                    erase_node(node);
                    return true;
                }
            }
            return false;
        }
    }

    internal class FileItemLinkedList : LinkedCollection
    {
        public FileItemLinkedList(FileItemLinkedList _Right) : base(_Right)
        {
        }

        public FileItemLinkedList()
        {
        }
    }
}

namespace cliext
{
    internal class FileItemContainer : FileItemLinkedList
    {
        public FileItemContainer(FileItemContainer _Right) : base(_Right)
        {
        }

        public FileItemContainer()
        {
        }

        /// <summary>
        /// Goes through the copy-constructor chain, so ListBase builds the new list from this one.
        /// </summary>
        public override object Clone()
        {
            return new FileItemContainer(this);
        }
    }

    internal struct ConfigFlags
    {
        public static bool value = true;
    }
}
