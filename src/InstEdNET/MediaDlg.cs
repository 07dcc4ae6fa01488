/*
 * Runs a dialog with a list of media items (cabinets) and a list of files, where dragged files can
 * be moved onto another media item. During a drag, the row under the pointer is found by
 * hit-testing each generated row, and it gets a light blue border when it may accept the files. A
 * drop repeats that test, groups the files by their current cabinet and hands each group to
 * Module1.reassign_files_to_media. The file list shows either every file or only the selected
 * item's files, and the OK button offers to rebuild changed cabinets.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using System.ComponentModel;

using System.Collections;

using Microsoft.VisualC.StlClr;

namespace InstEdNET
{
    partial class MediaDlg : Window, IProvideDragObject
    {
        public ListView lb_media_items;
        public MyListView lv_files;
        DragDropStarter _drag_starter;
        CheckBox _all_files_chk;
        MediaItemCollection _media_items;
        /// <summary>
        /// Collection of every file. Comparing lv_files.ItemsSource against it tells whether the
        /// dialog is in all-files mode, which relaxes the drop rules.
        /// </summary>
        object _all_file_items;
        /// <summary>
        /// Row currently highlighted as the drop target; each drag event first resets it to a
        /// transparent border.
        /// </summary>
        ListViewItem _last_drop_target;
        Brush _last_drop_target_brush;
        unsafe DlgToTableBroker* _broker;
        /// <summary>
        /// Set while OnFileSelectionChanged selects the matching media item, so file-selection
        /// changes raised during that step skip the handler.
        /// </summary>
        bool _suppress_selection_updates;

        protected override void OnPreviewDragEnter(DragEventArgs e)
        {
        }

        protected override void OnPreviewDragLeave(DragEventArgs e)
        {
            if (_last_drop_target != null)
            {
                _last_drop_target.BorderBrush = Brushes.Transparent;
                _last_drop_target = null;
                _last_drop_target_brush = null;
            }
        }

        protected override void OnPreviewDragOver(DragEventArgs e)
        {
            if (_last_drop_target != null)
            {
                _last_drop_target.BorderBrush = Brushes.Transparent;
                _last_drop_target = null;
                _last_drop_target_brush = null;
            }

            // Only a List<FileItem> payload is handled; any other data leaves the event and its
            // effects untouched.
            if (e.Data.GetDataPresent(typeof(List<FileItem>).FullName, true))
            {
                Point p;

                e.Handled = true;
                e.Effects = DragDropEffects.None;
                if (lv_files.ItemsSource == _all_file_items || lb_media_items.SelectedItem != null)
                {
                    ListViewItem lvim = null;
                    for (int index = 0; index < lb_media_items.Items.Count; ++index)
                    {
                        // Rows exist only once the generator has built containers; until then no
                        // row can match and the drop stays refused.
                        if (lb_media_items.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                        {
                            lvim = (ListViewItem)lb_media_items.ItemContainerGenerator.ContainerFromIndex(index);
                            if (lvim != null)
                            {
                                // Bounds and pointer position are both in the row's own
                                // coordinates, so Contains tells whether the pointer is over that
                                // row; the loop stops at the first match, and lvim is reset to
                                // null otherwise.
                                Rect bounds = VisualTreeHelper.GetDescendantBounds(lvim);
                                p = e.GetPosition(lvim);
                                if (bounds.Contains(p))
                                {
                                    break;
                                }

                                lvim = null;
                            }
                        }
                    }

                    if (lvim != null)
                    {
                        MediaItem target = lvim.DataContext as MediaItem;
                        if (target != null)
                        {
                            // In per-cabinet mode the files shown come from the selected media
                            // item, so dropping onto that same item is refused; in all-files mode
                            // any media item is accepted.
                            if (lv_files.ItemsSource == _all_file_items || lb_media_items.SelectedItem != target)
                            {
                                e.Effects = DragDropEffects.Move;
                                _last_drop_target = lvim;

                                _last_drop_target_brush = lvim.BorderBrush;

                                lvim.BorderBrush = Brushes.LightSkyBlue;
                            }
                        }
                    }
                }
            }
        }

        protected unsafe override void OnDrop(DragEventArgs e)
        {
            // The highlight is cleared first so it never outlives the drag, whether or not the
            // drop is accepted.
            if (_last_drop_target != null)
            {
                _last_drop_target.BorderBrush = Brushes.Transparent;
                _last_drop_target = null;
                _last_drop_target_brush = null;
            }

            if (e.Data.GetDataPresent(typeof(List<FileItem>).FullName, true))
            {
                List<FileItem> dropped_files = (List<FileItem>)e.Data.GetData(typeof(List<FileItem>).FullName, true);
                if (dropped_files.Count > 0)
                {
                        Point p;


                        e.Handled = true;
                        e.Effects = DragDropEffects.None;
                        // The target row is found with the same hit test and the same mode rules
                        // as in OnPreviewDragOver.
                        if (lv_files.ItemsSource == _all_file_items || lb_media_items.SelectedItem != null)
                        {
                            ListViewItem lvim = null;
                            for (int index = 0; index < lb_media_items.Items.Count; ++index)
                            {
                                if (lb_media_items.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                                {
                                    lvim = (ListViewItem)lb_media_items.ItemContainerGenerator.ContainerFromIndex(index);
                                    if (lvim != null)
                                    {
                                        Rect bounds = VisualTreeHelper.GetDescendantBounds(lvim);
                                        p = e.GetPosition(lvim);
                                        if (bounds.Contains(p))
                                        {
                                            break;
                                        }

                                        lvim = null;
                                    }
                                }
                            }

                            if (lvim != null)
                            {
                                MediaItem target = lvim.DataContext as MediaItem;
                                if (target != null)
                                {
                                    if (lv_files.ItemsSource == _all_file_items || lb_media_items.SelectedItem != target)
                                    {
                                        // Groups the dropped files by the identifier of their
                                        // first media item, keyed as int, so each call below
                                        // receives files from one cabinet. For example, three
                                        // files from cabinet 2 and one from cabinet 5 give two
                                        // groups and two calls, one with the three files and one
                                        // with the single file.
                                        using (cliext.TreeMap by_cab = new cliext.TreeMap())
                                        {
                                            GenericPair<cliext.TreeIterator, bool> inserted = null;
                                            foreach (FileItem f in dropped_files)
                                            {
                                                uint cab_index;
                                                // Files with no cabinet, or no cabinet identifier,
                                                // share the bucket keyed 0x80000000; as an int that
                                                // key is negative, so this group is handled first.
                                                if (f.MediaItems.Count > 0 && f.MediaItems[0].Identifier.HasValue)
                                                {
                                                    cab_index = (uint)f.MediaItems[0].Identifier;
                                                }
                                                else
                                                {
                                                    cab_index = 0x80000000;
                                                }

                                                cliext.TreeIterator not_found = by_cab.end();
                                                // find returns end() when the key is absent, and
                                                // only then is an empty list inserted, so later
                                                // files with the same key join the existing list.
                                                if (by_cab.find((int)cab_index).equal_to(ref not_found))
                                                {
                                                    by_cab.insert(ref inserted, new cliext.KeyListPair((int)cab_index, new List<FileItem>()));
                                                }

                                                by_cab[(int)cab_index].Add(f);
                                            }

                                            cliext.TreeIterator i = by_cab.begin();
                                            cliext.TreeIterator end = by_cab.end();
                                            while (i.op_Inequality(ref end))
                                            {
                                                // Each group's list, the pair's second member, is
                                                // reassigned to the target in one call.
                                                Module1.reassign_files_to_media(_broker, this, target, i.get_ref().second);

                                                i = cliext.TreeIterator.op_Increment(ref i);
                                                end = by_cab.end();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Collects the media items marked Changed and, if there are any, asks whether to rebuild
        /// them. Cancel keeps the dialog open, Yes rebuilds them through the broker before closing,
        /// and No closes without rebuilding.
        /// </summary>
        unsafe void OnOK(object sender, RoutedEventArgs e)
        {
            List<MediaItem> changed_media_items = new List<MediaItem>();
            foreach (MediaItem mi in _media_items)
            {
                if (mi.Changed)
                {
                    changed_media_items.Add(mi);
                }
            }

			if (changed_media_items.Count != 0)
			{
				MessageBoxResult result = MessageBox.Show(this, "Some cabinets changed file entries. It is recommended that you rebuild them.\r\n\r\nRebuild changed cabinets now?", "Rebuild cabinets?", MessageBoxButton.YesNoCancel);
				if (result == MessageBoxResult.Cancel)
				{
					return;
				}

                if (result == MessageBoxResult.Yes)
                {
                    Module1.rebuild_media(_broker, changed_media_items);
                }
            }

			DialogResult = true;
			Close();
		}

        /// <summary>
        /// Selecting a file jumps to it in the files dialog reached through the broker, then
        /// selects the file's first media item in the media list. A file with no media item leaves
        /// that selection alone.
        /// </summary>
        unsafe void OnFileSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_suppress_selection_updates && lv_files.SelectedItem != null)
            {
                FileItem fi = (FileItem)lv_files.SelectedItem;
                Module1.GetMsiFilesDlg(_broker).jump_to_file(fi);

                // The flag is cleared in finally, so an exception from the selection change cannot
                // leave later selections ignored.
                _suppress_selection_updates = true;
                try
                {
                    if (fi.MediaItems.Count > 0)
                    {
                        lb_media_items.SelectedItem = fi.MediaItems[0];
                    }
                }
                finally
                {
                    _suppress_selection_updates = false;
                }
            }
        }

        /// <summary>
        /// The last clicked header and its direction are remembered so that a second click on the
        /// same header flips the sort.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked = null;
        Enum _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Sorts a list by the clicked column. A new header starts ascending and the same header
        /// toggles, so three clicks on one column give ascending, descending, ascending. The
        /// padding header after the last column is ignored.
        /// </summary>
        void OnGridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null)
            {
                ListView lv = (ListView)e.Source;
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (Module1.AreComparableEqual(_lastDirection, ListSortDirection.Ascending))
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    // The sort key is the column's attached sort property name when set, else the
                    // path of its display binding.
                    string sortProperty = GridViewColumnBehaviour.GetSortPropertyName(headerClicked.Column);
                    if (sortProperty == null)
                    {
                        sortProperty = ((System.Windows.Data.Binding)headerClicked.Column.DisplayMemberBinding).Path.Path;
                    }

                    System.Collections.IComparer pc = null;
                    // Any property whose name contains Path is compared with PathComparer instead
                    // of the default comparison.
                    if (sortProperty.Contains("Path"))
                    {
                        pc = new PathComparer();
                    }

                    ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);

                    // A source that can sort itself stably is sorted in place. Otherwise the
                    // default view's sort descriptions are cleared and a custom comparer takes
                    // over, which needs that view to be a ListCollectionView.
                    IStableSortable sortable = lv.ItemsSource as IStableSortable;
                    if (sortable != null)
                    {
                        sortable.stable_sort(new CompareProperty(direction, true, sortProperty, pc));
                    }
                    else
                    {
                        dataView.SortDescriptions.Clear();
                        ((ListCollectionView)dataView).CustomSort = new CompareProperty(direction, true, sortProperty, pc);
                    }

                    // After the refresh the selected row is scrolled back into view, since sorting
                    // may have moved it.
                    dataView.Refresh();

                    if (lv.SelectedItem != null)
                    {
                        lv.ScrollIntoView(lv.SelectedItem);
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Makes each column refit its content. The width is first set to a fixed value different
        /// from the current one, 101 if it is 100 and 100 otherwise, so the following change to NaN
        /// (auto width) is always a real change.
        /// </summary>
        void auto_size_lv(ListView lv)
        {
            foreach (GridViewColumn gvc in ((GridView)lv.View).Columns)
            {
                gvc.Width = (gvc.Width == 100d) ? 101 : 100;
                gvc.Width = Double.NaN;
            }
        }

        /// <summary>
        /// Shows every file and marks the selected media item's files as selected; marks on other
        /// files are left as they were.
        /// </summary>
        void OnShowAllFiles(object sender, RoutedEventArgs e)
        {
            lv_files.ItemsSource = (IEnumerable)_all_file_items;
            if (lb_media_items.SelectedItem != null)
            {
                foreach (FileItem fi in ((MediaItem)lb_media_items.SelectedItem).FileItems)
                {
                    fi.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Shows only the selected media item's files and sets IsSelected on every file to whether
        /// it belongs to that item. With no media item selected, all marks are cleared and the file
        /// list is emptied.
        /// </summary>
        void OnShowCabFiles(object sender, RoutedEventArgs e)
        {
            if (lb_media_items.SelectedItem != null)
            {
                lv_files.ItemsSource = ((MediaItem)lb_media_items.SelectedItem).FileItems;
                foreach (object o in (IEnumerable)_all_file_items)
                {
                    FileItem fi = (FileItem)o;
                    fi.IsSelected = ((MediaItem)lb_media_items.SelectedItem).FileItems.Contains(fi);
                }
            }
            else
            {
                foreach (object o in (IEnumerable)_all_file_items)
                {
                    ((FileItem)o).IsSelected = false;
                }
                lv_files.ItemsSource = null;
            }
        }
    }
}
