/*
 * Holds one media entry's nullable identifier, cabinet name and list of file items, and raises
 * PropertyChanged so bound views can refresh. The Identifier and Cabinet setters report their
 * change through OnPropertyChanged, which calls whatever handlers the explicit event accessors
 * have combined into one delegate field. DisplayName and FileItemsCount are worked out on each
 * read and raise no notification of their own.
 */
using System;
using System.ComponentModel;
using InstEdNET;
using cliext;

namespace InstEdNET
{
    internal class MediaItem : INotifyPropertyChanged
    {
        public MediaItem()
        {
            Changed = false;
            // The list is created once here, and FileItems only has a getter, so callers change
            // its contents but cannot swap the list.
            _file_items = new ObservableFileItemList();
        }
        public int? Identifier
            {
                get
                {
                    return _identifier;
                }
                set
                {
                    // Identifier raises its notification on every assignment, even when the new
                    // value equals the old one.
                    _identifier = value;
                    OnPropertyChanged("Identifier");
                    _identifier = value;
                }
            }
        public string Cabinet
            {
                get
                {
                    return _cabinet;
                }
                set
                {
                    // Cabinet notifies only when the new string differs by value from the stored
                    // one.
                    if (_cabinet != value)
                    {
                        _cabinet = value;
                        OnPropertyChanged("Cabinet");
                    }
                    _cabinet = value;
                }
            }
        public string DisplayName
            {
                get
                {
                    // For cabinet "data1.cab" and identifier 3 this gives "data1.cab (3)"; a null
                    // identifier prints as an empty string, giving "data1.cab ()".
                    return _cabinet + " (" + _identifier.ToString() + ")";
                }
            }
        public int FileItemsCount
            {
                get
                {
                    return _file_items.Count;
                }
            }
        public ObservableFileItemList FileItems
            {
                get
                {
                    return _file_items;
                }
            }
            public virtual event PropertyChangedEventHandler
                PropertyChanged {
                    add {
                        _prop_handler = (PropertyChangedEventHandler)
                            Delegate.Combine(_prop_handler, value);
                    }
                    remove {
                        _prop_handler = (PropertyChangedEventHandler)
                            Delegate.Remove(_prop_handler, value);
                    }
                }
            public void OnPropertyChanged(string name)
            {
                // The handler is copied to a local first, so a remove on another thread between
                // the null check and the call cannot leave it null.
                PropertyChangedEventHandler handler = _prop_handler;
                if (handler != null) {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
            /// <summary>
            /// Set false by the constructor; none of the setters shown here change it.
            /// </summary>
            public bool Changed;
            private PropertyChangedEventHandler _prop_handler;
            private Nullable<int> _identifier;
            private string _cabinet;
            private ObservableFileItemList _file_items;
    }
}
