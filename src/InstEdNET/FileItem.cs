/*
 * Holds one file's identifier, component, target and source names, directory, paths, linked
 * directory entry and media entries as a bindable object. Each settable property assigns its field
 * and raises PropertyChanged through OnPropertyChanged only when the new value differs, so bound
 * grids refresh on real edits. Cabinet is rebuilt from the media list on every read, and CompareTo
 * orders items by identifier so id tables can sort them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

namespace InstEdNET
{
    //****************************************************************************
    // File item.  Must support id tables and binding of updates to grids.
    //****************************************************************************
    class FileItem : INotifyPropertyChanged, IComparable
    {
        string _identifier;
        string _component;
        string _target_name;
        string _source_name;
        string _directory;
        string _target_path;
        string _source_path;
        DirectoryTableItem _dir_item;
        ObservableMediaItemList _media_items;
        int _sequence = 0;
        bool _selected = false;

        // Constructor.
        public FileItem()
        {
            // The media list is created here and is assigned nowhere else, so MediaItems and
            // Cabinet have a list to work on before any media entry is added.
            _media_items = new ObservableMediaItemList();
        }

        // Accessors and Mutators.
        public string Identifier
        {
            get { return _identifier; }
            // The old and new values are compared before the assignment so the event fires only on
            // a real change; string != compares text, so assigning equal text again raises
            // nothing.
            set { bool changed = _identifier != value; _identifier = value;
                if (changed) OnPropertyChanged("Identifier");
                }
        }
        public string Component { get { return _component; } set { bool changed = _component != value; _component = value;
        if (changed) OnPropertyChanged("Component"); } }
        public string TargetFilename { get { return _target_name; } set { bool changed = _target_name != value; _target_name = value;
        if (changed) OnPropertyChanged("TargetFilename"); } }
        public string SourceFilename { get { return _source_name; } set { bool changed = _source_name != value; _source_name = value;
        if (changed) OnPropertyChanged("SourceFilename"); }}
        public string Directory { get { return _directory; } set { bool changed = _directory != value; _directory = value;
        if (changed) OnPropertyChanged("Directory"); } }
        /// <summary>
        /// Joins each media item's cabinet with ", " between them: entries with cabinets A and B
        /// give "A, B", and an empty list gives "". Because the value is computed, this class
        /// raises no Cabinet notification when the media list changes.
        /// </summary>
        public string Cabinet { get { string cabinets = ""; foreach (MediaItem item in _media_items) 
                                        { cabinets += (cabinets.Length == 0 ? "" : ", ") + item.Cabinet; } 
                                      return cabinets; } }
        public string TargetPath { get { return _target_path; } set { bool changed = _target_path != value; _target_path = value;
        if (changed) OnPropertyChanged("TargetPath"); } }
        public string SourcePath { get { return _source_path; } set { bool changed = _source_path != value; _source_path = value;
        if (changed) OnPropertyChanged("SourcePath"); } }

        public DirectoryTableItem DirItem { get { return _dir_item; } set { bool changed = _dir_item != value; _dir_item = value;
        if (changed) OnPropertyChanged("DirItem"); } }
        /// <summary>
        /// Returns the live list rather than a copy, so entries added through it change Cabinet
        /// straight away.
        /// </summary>
        public IList<MediaItem> MediaItems { get { return _media_items; } }

        public bool IsSelected { get { return _selected; } set { bool changed = _selected != value; _selected = value;
        if (changed) OnPropertyChanged("IsSelected"); } }

        //* INotifyPropertyChanged Members **********************************

        PropertyChangedEventHandler _prop_handler;
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in an explicit delegate field so OnPropertyChanged can invoke
            // them; Delegate.Combine and Delegate.Remove accept a null field, so the first
            // subscription and the last removal need no special case.
            add { _prop_handler = (PropertyChangedEventHandler)Delegate.Combine(_prop_handler, value); }
            remove { _prop_handler = (PropertyChangedEventHandler)Delegate.Remove(_prop_handler, value); }
        }

        /* IComparable Members. */
        public virtual int CompareTo(Object obj)
        {
            // Any item compares greater than null, so null sorts first.
            if (obj == null) return 1;
            // For now, only compares FileItem documents.
            FileItem fitem = (FileItem)obj;
            String thatId = fitem._identifier;
            // The argument must be a FileItem or the cast throws, and this item's identifier must
            // be set; an argument whose identifier is null compares lower, because
            // string.CompareTo returns a positive value for null.
            return this._identifier.CompareTo(thatId);
        }

        // Change notification.
        public void OnPropertyChanged(String name)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = _prop_handler;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
