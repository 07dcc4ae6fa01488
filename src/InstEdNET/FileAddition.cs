/*
 * Gathers the settings for adding one file found at a local machine path: its directory,
 * component, feature, short name, file and media entries, and lists of existing component names,
 * file identifiers and cabinet names. Each IsNew property reports whether the chosen entry is
 * missing from its matching list. The setters raise PropertyChanged for both the entry and its
 * IsNew flag, so bound views refresh them together. Read-only properties only expose public fields
 * that the caller fills in directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Documents;
using System.Windows.Markup;

namespace InstEdNET
{
    class FileAddition : INotifyPropertyChanged
    {
        public string DirectoryTableEntry
        {	// get value
            get { return (this.directory_table_entry); }
        }

        public string ComponentTableEntry
        {	// get value
            get { return (this.component_table_entry); }

            // set value
            set
            {
                this.component_table_entry = value;
                OnPropertyChanged("ComponentTableEntry");
                // IsNewComponent is computed from component_table_entry, so it is announced here
                // as well; without this, a binding to it would keep showing the old answer.
                OnPropertyChanged("IsNewComponent");
            }
        }

        public List<string> AvailableComponents
        {	// get value
            get { return (this.available_components); }
        }

        public bool IsNewComponent
        {	// get value
            get
            {
                // The caller must assign available_components before this is read, because the
                // constructor leaves it null. The match is exact and case-sensitive: with the list
                // {"A","B"} and entry "b", this returns true.
                return (!AvailableComponents.Contains(this.component_table_entry));
            }
        }

        public string Feature
        {	// get value
            get { return (this.feature); }

            // set value
            set
            {
                this.feature = value;
                OnPropertyChanged("Feature");
            }
        }

        public string MachinePath
        {	// get value
            get { return (this.machine_path); }
        }

        public string LocalFilename
        {	// get value
            get
            { return System.IO.Path.GetFileName(machine_path); }
        }

        public string LocalDirectory
        {	// get value
            // For C:\src\a.txt this gives C:\src; a root path such as C:\ gives null.
            get
            { return System.IO.Path.GetDirectoryName(machine_path); }
        }

        public string ShortFilename
        {	// get value
            get { return (this.short_filename); }

            // set value
            set
            {
                this.short_filename = value;
                OnPropertyChanged("ShortFilename");
            }
        }

        public string FileTableEntry
        {	// get value
            get { return (this.file_table_entry); }

            // set value
            set
            {
                this.file_table_entry = value;
                OnPropertyChanged("FileTableEntry");
                OnPropertyChanged("IsNewFileTableEntry");
            }
        }

        public bool IsNewFileTableEntry
        {	// get value
            get
            {
                // Needs existing_file_identifiers to be assigned first, since the constructor
                // leaves it null; true means the identifier is not yet taken.
                return (!ExistingFileIdentifiers.Contains(this.file_table_entry));
            }
        }

        public List<string> ExistingFileIdentifiers
        {	// get value
            get { return (existing_file_identifiers); }
        }

        public bool SourceFileExists
        {	// get value
            get { return (src_file_exists); }
        }

        public string MediaTableEntry
        {
            get { return (media_table_entry); }
            set
            {
                media_table_entry = value;
                OnPropertyChanged("MediaTableEntry");
                OnPropertyChanged("IsNewMediaTableEntry");
            }
        }

        public bool IsNewMediaTableEntry
        {	// get value
            get
            {
                // Needs available_cabinet_names to be assigned first, since the constructor leaves
                // it null; an exact, case-sensitive match counts as existing.
                return (!AvailableCabinetNames.Contains(media_table_entry));
            }
        }

        public List<string> AvailableCabinetNames
        {	// get value
            get { return (available_cabinet_names); }
        }

        public string Error
        {	// get value
            get { return (error); }
        }

        public string SourcePath
        {	// get value
            get { return (source_path); }
        }

        public string TargetPath
        {	// get value
            get { return (target_path); }
        }

        /// <summary>
        /// Writing to these public fields bypasses the property setters, so no PropertyChanged
        /// event is raised for such writes.
        /// </summary>
        public string directory_table_entry;
        public string component_table_entry;
        public List<string> available_components;
        public string feature;
        public string machine_path;

        public string short_filename;
        public string file_table_entry;
        public List<string> existing_file_identifiers;
        public bool src_file_exists;
        public string media_table_entry;
        public List<string> available_cabinet_names;
        public string error;

		public string source_path;
		public string target_path;

        /// <summary>
        /// Only error and src_file_exists get starting values; every string and list stays null
        /// until the caller assigns it.
        /// </summary>
        public FileAddition()
        {
            error = "";
            src_file_exists = false;
        }

        // EVENTS
        public virtual event PropertyChangedEventHandler PropertyChanged
        {	// add
            add
            {	// add a change handler
                // Delegate.Combine returns the new handler itself when no handler is registered
                // yet, so the first subscription needs no special case.
                _prop_handler =
                    (PropertyChangedEventHandler)
                    Delegate.Combine(_prop_handler, value);
            }

            // remove
            remove
            {	// remove a change handler
                // Delegate.Remove drops the last matching occurrence and returns null once no
                // handler is left.
                _prop_handler = (PropertyChangedEventHandler)
                    Delegate.Remove(_prop_handler, value);
            }
        }

        // METHODS
        void OnPropertyChanged(string name)
        {	// fire change events
            // The delegate is copied to a local first, so the null test and the call use the same
            // delegate even if a handler is removed in between.
            PropertyChangedEventHandler handler = this._prop_handler;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        PropertyChangedEventHandler _prop_handler;	// all registered change handlers

    };
}
