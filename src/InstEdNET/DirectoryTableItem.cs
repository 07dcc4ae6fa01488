/*
 * Models directories as two linked trees. DirectoryTableNode and DirectoryTableItem hold
 * directory-table entries and their files. DirectoryTVNode and DirectoryTVItem hold the nodes a
 * tree view shows, and each node lists the entries it stands for in DirItems. Both node bases keep
 * their children in an observable collection whose default view sorts by Name, set the child's
 * parent link on add, and clear it on a successful remove. Adding or removing a file on a
 * DirectoryTableItem updates its own list and repeats the change on its attached TargetItem and
 * SourceItem. DirectoryTVItem raises PropertyChanged for selection, expansion and HasFiles, and
 * pushes file-presence changes up through its Parent.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;					// for ICollectionView, etc.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;						// for view tracking

namespace InstEdNET
    {
    class DirectoryTableNode
        {
        private ObservableCollection<DirectoryTableItem> _children;
        private DirectoryTableItem _parent;

        public DirectoryTableNode()
            {
            // create one instance
            _children = new ObservableCollection<DirectoryTableItem>();

            // set sort order
            ICollectionView view = CollectionViewSource.GetDefaultView(_children);
            // The sort is set on the default view that every control bound to this collection
            // shares. Bound trees list children by Name ascending, while the collection itself
            // keeps insertion order.
            view.SortDescriptions.Clear();
            SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
            view.SortDescriptions.Add(sd);
            }

        /// <summary>
        /// A collection assigned through this setter replaces the one created in the constructor,
        /// and its default view gets no Name sort from here.
        /// </summary>
        public ObservableCollection<DirectoryTableItem> Children
            {
            get { return (_children); }
            set { _children = value; }
            }
    
        public DirectoryTableItem Parent
            {
            get { return (_parent); }
            set { _parent = value; }
            }

        /// <summary>
        /// The cast of this to DirectoryTableItem succeeds only when the node is itself a
        /// DirectoryTableItem; otherwise it throws InvalidCastException.
        /// </summary>
        public void AddChild(DirectoryTableItem item)
            {
            _children.Add(item);
            item._parent = (DirectoryTableItem)this;
            }
        /// <summary>
        /// The parent link is cleared only when Remove found the item. Removing an item that is not
        /// a child returns false and leaves its Parent untouched.
        /// </summary>
        public bool RemoveChild(DirectoryTableItem item)
            {
            bool result = _children.Remove(item);
            if (result)
                item._parent = null;
            return result;
            }
        /// <summary>
        /// Parent links are cleared before the collection is emptied, while the items can still be
        /// enumerated.
        /// </summary>
        public void ClearChildren()
            {
            foreach (DirectoryTableItem dti in _children)
                dti._parent = null;
            _children.Clear();
            }


        // return true if "this" is ancestor; else false
        public bool IsAncestorOf(DirectoryTableItem potential_descendant)
            {
            // The walk starts from the candidate's parent, so a node is never its own ancestor.
            // For a chain root → A → B, root.IsAncestorOf(B) climbs B to A to root and returns
            // true, while B.IsAncestorOf(root) meets a null parent at once and returns false.
            DirectoryTableItem curr = potential_descendant._parent;
            while (curr != null)
                {
                if (curr == this)
                    return (true);
                curr = curr._parent;
                }
            return (false);
            }
        }

    class DirectoryTableItem : DirectoryTableNode
        {
        /// <summary>
        /// These are the tree nodes attached to this entry on the target and source side. Either
        /// may be null; when set, each receives the files added or removed through AddFileItem and
        /// RemoveFileItem.
        /// </summary>
        public TargetDirectoryItem TargetItem;
        public SourceDirectoryItem SourceItem;
        private String _Name;
        private String _TargetPath;
        private String _SourcePath;
        private ObservableFileItemList _file_items;

        public DirectoryTableItem() : base()
            {
            _file_items = new ObservableFileItemList();
            }

        public String Name
            {
            get { return _Name; }
            set { _Name = value; }
            }

        public String TargetPath
            {
            get { return _TargetPath; }
            set { _TargetPath = value; }
            }

        public String SourcePath
            {
            get { return _SourcePath; }
            set { _SourcePath = value; }
            }

        public ObservableFileItemList FileItems
            {
            get { return _file_items; }
            set { _file_items = value; }
            }

        /// <summary>
        /// Besides storing the file, this points the file's DirItem back at this entry and repeats
        /// the add on whichever of TargetItem and SourceItem is attached.
        /// </summary>
        public void AddFileItem(FileItem file_item)
            {
            _file_items.Add(file_item);
            file_item.DirItem = this; 
            if (TargetItem != null)
                TargetItem.AddFileItem(file_item);
            if (SourceItem != null)
                SourceItem.AddFileItem(file_item);
            }

        /// <summary>
        /// DirItem is cleared unconditionally, even if the file was not in this entry's list. The
        /// file is then removed from the attached tree nodes as well.
        /// </summary>
        public void RemoveFileItem(FileItem file_item)
            {
            _file_items.Remove(file_item);
            file_item.DirItem = null;
            if (TargetItem != null)
                TargetItem.RemoveFileItem(file_item);
            if (SourceItem != null)
                SourceItem.RemoveFileItem(file_item);
            }
        }

    /// <summary>
    /// Uses the same parent/child bookkeeping as DirectoryTableNode, for tree-view nodes.
    /// AddChild's cast requires the node to be a DirectoryTVItem.
    /// </summary>
    class DirectoryTVNode
        {
        private ObservableCollection<DirectoryTVItem> _children;
        private DirectoryTVItem _parent;

        public DirectoryTVNode()
            {
            // create one instance
            _children = new ObservableCollection<DirectoryTVItem>();
            ICollectionView view = CollectionViewSource.GetDefaultView(_children);
            view.SortDescriptions.Clear();
            SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
            view.SortDescriptions.Add(sd);
            }

        public ObservableCollection<DirectoryTVItem> Children
            {
            get { return (_children); }
            set { _children = value; }
            }
    
        public DirectoryTVItem Parent
            {
            get { return (_parent); }
            set { _parent = value; }
            }

        public void AddChild(DirectoryTVItem item)
            {
            _children.Add(item);
            item._parent = (DirectoryTVItem)this;
            }
        public bool RemoveChild(DirectoryTVItem item)
            {
            bool result = _children.Remove(item);
            if (result)
                item._parent = null;
            return result;
            } 
        }

    partial class DirectoryTVItem : DirectoryTVNode, INotifyPropertyChanged
        {
        private String _name;
        /// <summary>
        /// Directory-table entries this tree node stands for; HasFiles is derived from their file
        /// lists.
        /// </summary>
        private ObservableItemList _dir_items;
        private PropertyChangedEventHandler _prop_handler;
        /// <summary>
        /// Flat list of files for this node. The files dialog refills it from DirItems, and
        /// AddFileItem and RemoveFileItem count it.
        /// </summary>
        private ObservableFileItemList _file_items;
        private bool _expanded;
        private bool _selected;
        protected bool _prevent_recursion;

        public DirectoryTVItem()
            {
            _prevent_recursion = false;
            _selected = false;
            _dir_items = new ObservableItemList();
            _file_items = new ObservableFileItemList();
            }
        public String Name
            {
            get { return _name; }
            set { _name = value; }
            }

        public ObservableItemList DirItems
            {
            get { return _dir_items; }
            set { _dir_items = value; }
            }

        /// <summary>
        /// HasFiles is sampled before and after the add, so the notification and the parent update
        /// run only when the answer flips. For example, adding the first entry that already holds
        /// files turns false into true.
        /// </summary>
        public void AddDirItem(DirectoryTableItem item)
            {
            bool before = HasFiles;
            _dir_items.Add(item);
            if (before != HasFiles)
                {
                OnPropertyChanged("HasFiles");
                if (Parent != null)
                    Parent.UpdateDescendentHasFiles();
                }
            }

        /// <summary>
        /// Mirrors AddDirItem: removing the last entry that holds files turns HasFiles from true to
        /// false and triggers the same notifications. Other removals raise nothing.
        /// </summary>
        public void RemoveDirItem(DirectoryTableItem item)
            {
            bool before = HasFiles;
            _dir_items.Remove(item);
            if (before != HasFiles)
                {
                OnPropertyChanged("HasFiles");
                if (Parent != null)
                    Parent.UpdateDescendentHasFiles();
                }
            }

        public virtual bool IsSelected
            {
            get { return _selected; }
            set
                {
                if (value == true)
                    {
                    // if we want to select the node, but some ancestor is
                    // collapsed, we must expand it to select the node
                    if (!IsExpanded)
                        {
                        // Setting true expands every ancestor through the IsExpanded setter.
                        // Setting false again collapses only this node, so the ancestors stay open
                        // without this node's own children being shown.
                        IsExpanded = true;
                        IsExpanded = false;
                        }
                    }
                // The change is announced only on an actual change, but the ancestor expansion
                // above runs on every true assignment.
                if (value != _selected)
                    {
                    _selected = value;
                    OnPropertyChanged("IsSelected");
                    }
                }
            }
        public virtual bool IsExpanded
            {
            get { return _expanded; }
            set
                {
                if (value != _expanded)
                    {
                    _expanded = value;
                    OnPropertyChanged("IsExpanded");
                    }
                // This runs even when the node was already expanded, so setting true always walks
                // the parent chain up to the root. Setting false never touches ancestors.
                if (this.Parent != null && value == true)
                    {
                    Parent.IsExpanded = value;
                    }
                }
            }
        /// <summary>
        /// Computed on each read. It is true as soon as any entry in DirItems has at least one
        /// file, and false when DirItems is empty.
        /// </summary>
        public virtual bool HasFiles
            {
            get 
                {
                foreach (DirectoryTableItem dt in _dir_items)
                    {
                    if (dt.FileItems.Count > 0)
                        return true;
                    }
                return false;
                }
            }

        // true if a descendent has HasFiles == true
        public virtual bool DescendentHasFiles
            {
            // Searches depth-first over Children and stops at the first child that has files
            // itself or below it. A node with no children returns false.
            get
                {
                foreach (DirectoryTVItem child in Children)
                    {
                    if (child.HasFiles || child.DescendentHasFiles)
                        return true;
                    }
                return false;
                }
            }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers are kept by hand in one multicast delegate. Removing a handler that was never
        /// added leaves the delegate unchanged.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
            {
            add
                {
                _prop_handler = (PropertyChangedEventHandler)System.Delegate.Combine(_prop_handler, value);
                }
            remove
                {
                _prop_handler = (PropertyChangedEventHandler)System.Delegate.Remove(_prop_handler, value);
                }
            }
        #endregion

        public ObservableFileItemList FileItems
            {
            get { return _file_items; }
            set { _file_items = value; }
            }
        /// <summary>
        /// Notifies only when the list goes from empty to one entry, so adding a second file raises
        /// nothing.
        /// </summary>
        public void AddFileItem(FileItem file_item)
            {
            _file_items.Add(file_item);
            if (_file_items.Count == 1)
                {
                OnPropertyChanged("HasFiles");
                if (Parent != null)
                    Parent.UpdateDescendentHasFiles();
                }
            }

        /// <summary>
        /// Notifies whenever the list ends up empty, including a remove on a list that was already
        /// empty.
        /// </summary>
        public void RemoveFileItem(FileItem file_item)
            {
            _file_items.Remove(file_item);
            if (_file_items.Count == 0)
                {
                OnPropertyChanged("HasFiles");
                if (Parent != null)
                    Parent.UpdateDescendentHasFiles();
                }
            }

        /// <summary>
        /// Raises the HasFiles change and the parent update without checking any count.
        /// </summary>
        public void UpdateHasFiles()
            {
            OnPropertyChanged("HasFiles");
            if (Parent != null)
                Parent.UpdateDescendentHasFiles();
            }

        /// <summary>
        /// The delegate is copied into a local before the null check, so a handler removed in
        /// between cannot make the call hit null.
        /// </summary>
        protected void OnPropertyChanged(String name)
            {
            PropertyChangedEventHandler handler = _prop_handler;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
