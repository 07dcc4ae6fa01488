/*
 * Builds the Media Manager window: a media list bound to the package's MediaItemCollection, a file
 * list bound to every file, and OK and Cancel buttons. Selecting a media item reruns whichever
 * file view the check box picks, so the file list follows both the selection and the box. The file
 * rows bind their selection two-way to the items' IsSelected. GetDragObject packs the files
 * dragged from the list into a data object named after List<FileItem>.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace InstEdNET
{
    partial class MediaDlg
    {
        /// <summary>
        /// Shows the package's cabinets and files; files dragged from the file list onto another
        /// cabinet move to it.
        /// </summary>
        public unsafe MediaDlg(DlgToTableBroker* broker, MediaItemCollection media_items, ObservableFileItemList all_file_items)
        {
            _broker = broker;
            _media_items = media_items;
            _all_file_items = all_file_items;

            Title = "Media Manager";
            Width = 850;
            Height = 500;
            AllowDrop = true;

            lb_media_items = new ListView();
            lb_media_items.Width = 260;
            lb_media_items.SelectionMode = SelectionMode.Single;
            DialogParts.set_columns(lb_media_items, "Cabinet", "DisplayName", "Files", "FileItemsCount");
            // The column shows DisplayName, but its sort property name is set to Cabinet rather
            // than left as the binding's path.
            GridViewColumnBehaviour.SetSortPropertyName(((GridView)lb_media_items.View).Columns[0], "Cabinet");
            // The drop target is shown by the row's border.
            Style row = new Style(typeof(ListViewItem));
            row.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));
            row.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(2.0)));
            lb_media_items.ItemContainerStyle = row;
            lb_media_items.ItemsSource = _media_items;
            lb_media_items.SelectionChanged += new SelectionChangedEventHandler(OnMediaSelectionChanged);

            lv_files = new MyListView();
            lv_files.SelectionMode = SelectionMode.Extended;
            DialogParts.set_columns(lv_files, "File", "Identifier", "Name", "TargetFilename", "Cabinet", "Cabinet",
                "Directory", "Directory", "Source Path", "SourcePath");
            Style file_row = new Style(typeof(ListViewItem));
            // Because the binding is two-way, setting IsSelected on a FileItem selects its row,
            // and selecting a row sets the item's IsSelected.
            Binding selected = new Binding("IsSelected");
            selected.Mode = BindingMode.TwoWay;
            file_row.Setters.Add(new Setter(ListBoxItem.IsSelectedProperty, selected));
            lv_files.ItemContainerStyle = file_row;
            lv_files.ItemsSource = all_file_items;
            lv_files.SelectionChanged += new SelectionChangedEventHandler(OnFileSelectionChanged);
            _drag_starter = new DragDropStarter(lv_files, this);

            foreach (ListView lv in new ListView[] { lb_media_items, lv_files })
                lv.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnGridViewColumnHeaderClicked));

            _all_files_chk = new CheckBox();
            _all_files_chk.Content = "Show all files (the selected cabinet's files are selected)";
            _all_files_chk.Margin = new Thickness(4.0);
            // The box is checked before the handlers are attached, so building the window does not
            // call OnShowAllFiles.
            _all_files_chk.IsChecked = true;
            _all_files_chk.Checked += new RoutedEventHandler(OnShowAllFiles);
            _all_files_chk.Unchecked += new RoutedEventHandler(OnShowCabFiles);

            DockPanel files = new DockPanel();
            DockPanel.SetDock(_all_files_chk, Dock.Top);
            files.Children.Add(_all_files_chk);
            files.Children.Add(lv_files);

            StackPanel okcancel = DialogParts.ok_cancel(new RoutedEventHandler(OnOK));
            // The bottom and left panels are added before the file pane, so the file pane, as the
            // last child, fills the space left over.
            DockPanel dock = new DockPanel();
            DockPanel.SetDock(okcancel, Dock.Bottom);
            DockPanel.SetDock(lb_media_items, Dock.Left);
            dock.Children.Add(okcancel);
            dock.Children.Add(lb_media_items);
            dock.Children.Add(files);
            Content = dock;
        }

        void OnMediaSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsChecked is a nullable bool, so only true picks all files; an indeterminate null
            // falls to the cabinet view.
            if (_all_files_chk.IsChecked == true)
                OnShowAllFiles(sender, e);
            else
                OnShowCabFiles(sender, e);
        }

        /// <summary>
        /// The selected files, as a List of FileItem under that type's full name, which is what
        /// OnDrop reads; null when no file is selected.
        /// </summary>
        public object GetDragObject(DragDropStarter sender, MouseEventArgs e)
        {
            // SelectedItems is untyped, so the selection is copied into a typed list; with nothing
            // selected there is nothing to drag.
            List<FileItem> files = new List<FileItem>();
            foreach (FileItem fi in lv_files.SelectedItems)
                files.Add(fi);
            if (files.Count == 0)
                return null;
            return new DataObject(typeof(List<FileItem>).FullName, files);
        }
    }
}
