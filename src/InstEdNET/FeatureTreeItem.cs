/*
 * Builds the feature tree shown in a TreeView. TreeNodeBase keeps each node's children, sorted by
 * Name in their default view, and maintains the parent link. FeatureTreeItem adds an identifier, a
 * title, a combined display string and an expansion flag, and announces changes through
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace InstEdNET
{
    #region Features Tree Item

    class TreeNodeBase
    {
        #region Fields

        private ObservableCollection<FeatureTreeItem> _children;
        private FeatureTreeItem _parent;

        #endregion

        #region Constructors

        public TreeNodeBase()
        {
            _children = new ObservableCollection<FeatureTreeItem>();

            ICollectionView dataView = CollectionViewSource.GetDefaultView(_children);
            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
            dataView.SortDescriptions.Add(sd);
        }

        #endregion

        #region Public Member Functions

        public void AddChild(FeatureTreeItem item)
        {
            _children.Add(item);
            // The cast requires the node to be a FeatureTreeItem; a plain TreeNodeBase throws
            // InvalidCastException here.
            item._parent = (FeatureTreeItem)this;
        }

        /// <summary>
        /// Parent is cleared only for an item that was actually found among the children.
        /// </summary>
        public bool RemoveChild(FeatureTreeItem item)
        {
            bool removed = _children.Remove(item);
            if (removed)
            {
                item._parent = null;
            }
            return removed;
        }

        public ObservableCollection<FeatureTreeItem> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public FeatureTreeItem Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        #endregion
    }

    class FeatureTreeItem : TreeNodeBase, INotifyPropertyChanged
    {
        #region Fields

        // INotifyPropertyChanged members
        private PropertyChangedEventHandler _prop_handler;

        private string _identifier;
        private string _title;
        /// <summary>
        /// Starts as true, so new feature nodes appear expanded.
        /// </summary>
        private bool _expanded = true;

        #endregion

        #region Constructors

        public FeatureTreeItem()
            : base()
        {
        }

        #endregion

        #region Public Member Functions

        public string Identifier
        {
            get { return _identifier; }
            set
            {
                // The comparison is made before assignment, so DisplayName, which is built from
                // this value, is re-announced only on a real change.
                bool changed = _identifier != value;
                _identifier = value;
                if (changed)
                {
                    OnPropertyChanged("Identifier");
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                // Uses the same change check as Identifier. Both names are raised because
                // DisplayName also depends on the title.
                bool changed = _title != value;
                _title = value;
                if (changed)
                {
                    OnPropertyChanged("Title");
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public string DisplayName
        {
            get
            {
                // Concatenation treats null as empty: Identifier "F1" with no title gives "F1 ",
                // and with Title "Core" gives "F1 Core".
                return _identifier + " " + _title;
            }
        }

        public bool IsExpanded
        {
            get { return _expanded; }
            set
            {
                bool changed = _expanded != value;
                _expanded = value;
                if (changed)
                    OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Handlers are combined by hand into a single multicast delegate, which OnPropertyChanged
        /// reads from one field.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _prop_handler = (PropertyChangedEventHandler)Delegate.Combine(_prop_handler, value);
            }
            remove
            {
                _prop_handler = (PropertyChangedEventHandler)Delegate.Remove(_prop_handler, value);
            }
        }

        /// <summary>
        /// Public so callers can raise a change for any property name. The delegate is copied to a
        /// local before the null test.
        /// </summary>
        public void OnPropertyChanged(String name)
        {
            PropertyChangedEventHandler handler = _prop_handler;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }

    #endregion
}
