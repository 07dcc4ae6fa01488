/*
 * Drives the files window, which shows source and target directory trees, the directory-table
 * entries behind the selected node, and their files. Selecting a tree node, by click or through
 * set_active_directory_tv_item, fills the matching entry list, selects all of it, clears the other
 * side and rebuilds the node's file list for lv_files. OnDrop records dropped files, and a timer
 * processes them 300 ms later. It resolves the tree node under the drop point to one
 * directory-table entry and passes the resulting FileAdditionList to Module1. Header clicks sort
 * lists, the license command refreshes the status bar, and Dispose releases the broker and the
 * three directory maps.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media;
using System.Diagnostics;
using System.Windows.Threading;
using System.Windows.Interop;
using MsiUtils;
using InstEd;
using cliext;

namespace InstEdNET
{
	internal unsafe partial class MSIFilesDlg : Window, IDisposable
	{
		#region Fields

		public readonly CloneableDirectoryTable dir_map;
		public bool use_short_names;
		public TreeView tv_source;
		public TreeView tv_target;
		public readonly SourceDirectoryMap source_map;
		public readonly TargetDirectoryMap target_map;
		public SourceDirectoryItem source_root;
		public TargetDirectoryItem target_root;

		/// <summary>
		/// Header and direction of the last sort, kept so a repeat click on the same header flips
		/// the order.
		/// </summary>
		private GridViewColumnHeader _lastHeaderClicked = null;
		private Enum _lastDirection = ListSortDirection.Ascending;

		private IDirectoryPaths *_paths;
		private unsafe EditableMsiFileTab *_tab;
		private ListView lv_source_dirs;
		private ListView lv_target_dirs;
		private ListView lv_files;
		private readonly DialogBrokerHandle _broker;
		#endregion
		#region Fields

		/// <summary>
		/// Panel currently highlighted as a drop target, and the TextBlock background it had. Both
		/// are cleared once the highlight is undone.
		/// </summary>
		private StackPanel _last_drop_target;
		private Brush _last_drop_target_brush;
		private System.Windows.Controls.Primitives.StatusBar _status_bar;
		private System.Windows.Threading.DispatcherTimer _dropped_timer;
		/// <summary>
		/// Latest drop, kept for the timer tick because OnDrop only schedules the work.
		/// </summary>
		private DragEventArgs _dropped_events;
		private Singleton _s;

		bool _jumping_enabled;
		#endregion
		#region Public Member Functions

        public IAttachToFileTab* plugin_interface()
        {
            // Returns the broker address plus 4 bytes, reinterpreted as IAttachToFileTab*, or null
            // when the broker handle holds nothing.
            DlgToTableBroker* broker = _broker.get();
            return broker != null ? (IAttachToFileTab*)((byte*)broker + 4) : null;
        }

		public bool JumpingEnabled
		{
			get
			{
				// Jumping reports false while bit 0x80 of Module1.GetKeyState(17) is set, whatever
				// the stored flag says.
				return _jumping_enabled && (Module1.GetKeyState(17) & 0x80) == 0;
			}
			set
			{
				_jumping_enabled = value;
			}
		}

		public unsafe IDirectoryPaths *paths()
		{
			return _paths;
		}

		public void set_active_directory_tv_item(TreeView tv, DirectoryTVItem item)
		{
			// Selecting first also expands the node's ancestors through
			// DirectoryTVItem.IsSelected.
			item.IsSelected = true;

			ListView lv = tv == tv_source ? lv_source_dirs : lv_target_dirs;
			ListView other = tv == tv_source ? lv_target_dirs : lv_source_dirs;
			lv.ItemsSource = item.DirItems;
			auto_size_lv(lv);
			lv.SelectAll();
			other.SelectedItems.Clear();

			// DirItems[0] is read without a count check, so the node must stand for at least one
			// entry. An empty DirItems throws ArgumentOutOfRangeException.
			jump_to_dir(item.DirItems[0]);

			// The tree may select the node only in a later layout pass, so the file list of the
			// node handed in is rebuilt in place.
			ObservableFileItemList items = item.FileItems;
			// Only entries selected in lv are copied, in DirItems order. After SelectAll above,
			// that means every entry.
			items.Clear();

			foreach (DirectoryTableItem dir in item.DirItems)
				if (lv.SelectedItems.Contains(dir))
					foreach (FileItem file in dir.FileItems)
						items.Add(file);

			lv_files.ItemsSource = items;
			// The file list takes the border brush of the entry list it came from, tying it
			// visually to the source or target side.
			lv_files.BorderBrush = lv.BorderBrush;
			auto_size_lv(lv_files);
		}

		/// <summary>
		/// Empty override: entering the window starts no highlighting here.
		/// </summary>
		protected override void OnPreviewDragEnter(DragEventArgs e)
		{
		}

		/// <summary>
		/// Undoes the drop-target highlight by putting the saved brush back on the panel's second
		/// child, which must be a TextBlock.
		/// </summary>
		protected override void OnPreviewDragLeave(DragEventArgs e)
		{
			if (_last_drop_target != null)
			{
				((TextBlock)_last_drop_target.Children[1]).Background = _last_drop_target_brush;
				_last_drop_target = null;
				_last_drop_target_brush = null;
			}
		}

		protected override void OnDrop(DragEventArgs e)
		{
			if (_last_drop_target != null)
			{
				((TextBlock)_last_drop_target.Children[1]).Background = _last_drop_target_brush;
				_last_drop_target = null;
				_last_drop_target_brush = null;
			}
			// A drop that arrives while an earlier one waits stops the old timer, so only the
			// latest drop is processed.
			if (_dropped_timer != null)
			{
				_dropped_timer.Stop();
			}
			_dropped_events = e;
			// Each drop gets a fresh timer, which OnDroppedTimer stops on its first tick, so it
			// fires once.
			_dropped_timer = new DispatcherTimer();
			_dropped_timer.Interval = TimeSpan.FromMilliseconds(300);
			_dropped_timer.IsEnabled = true;
			_dropped_timer.Tick += new EventHandler(OnDroppedTimer);
			_dropped_timer.Start();

			e.Handled = true;
		}

		#endregion
		#region Protected Member Functions

		/// <summary>
		/// Resets the broker handle when this handler runs on closing.
		/// </summary>
		private void OnClosing(Object sender, CancelEventArgs e)
		{
			_broker.reset();
		}

		/// <summary>
		/// Module1 is told about the close before the base raises Closing. The window then leaves
		/// LifetimeSupport.window_list.
		/// </summary>
		protected override unsafe void OnClosing(CancelEventArgs e)
		{
			Module1.close_files_dlg(_broker.op_MemberSelection());
			base.OnClosing(e);
			LifetimeSupport.window_list.Remove(this);
		}

		#endregion
		#region intedplugin

        private unsafe void OnDroppedTimer(object sender, System.EventArgs e)
        {
            if (_dropped_timer != null)
            {
                _dropped_timer.Stop();
            }
            DragEventArgs drop = _dropped_events;
            if (drop != null)
            {
                // The source tree is hit-tested first, and the target tree only if nothing in the
                // source tree is hit. A drop outside both is ignored.
                System.Windows.Point p = drop.GetPosition(tv_source);
                HitTestResult r = VisualTreeHelper.HitTest(tv_source, p);
                if (r == null)
                {
                    p = drop.GetPosition(tv_target);
                    r = VisualTreeHelper.HitTest(tv_target, p);
                    if (r == null)
                    {
                        return;
                    }
                }
                FrameworkElement el = r.VisualHit as FrameworkElement;
                if (el != null)
                {
                    // The hit element's DataContext identifies the tree node; hits on elements
                    // bound to anything else do nothing.
                    DirectoryTVItem item = el.DataContext as DirectoryTVItem;
                    if (item != null)
                    {
                        DirectoryTableItem dir_table_item = null;
                        // When several entries sit behind one node, the user picks one in a dialog
                        // offset 20 pixels from this window, and Cancel abandons the drop.
                        if (item.DirItems.Count > 1)
                        {
                            SelectDirectoryTableItemDlg d = new SelectDirectoryTableItemDlg(item.DirItems);
                            d.Owner = this;
                            d.Left = this.Left + 20;
                            d.Top = this.Top + 20;
                            if (d.ShowDialog().Value == false)
                            {
                                return;
                            }
                            dir_table_item = (DirectoryTableItem)d.lv_dir_items.SelectedItem;
                        }
                        else if (item.DirItems.Count == 1)
                        {
                            dir_table_item = item.DirItems[0];
                        }
                        else
                        {
                            // A folder that only holds other folders has no entry to add the files to.
                            return;
                        }
                        FileAdditionList adds = new FileAdditionList();
                        if (drop.Data.GetDataPresent(DataFormats.FileDrop, true))
                        {
                            // Paths are sorted case-insensitively, so "b.txt", "A.txt" reaches
                            // Module1 as "A.txt", "b.txt".
                            ArrayList al = new ArrayList((string[])drop.Data.GetData(DataFormats.FileDrop, true));
                            al.Sort(new CaseInsensitiveComparer());
                            foreach (string s in al)
                            {
                                FileAddition a = new FileAddition();
                                a.machine_path = s;
                                a.directory_table_entry = dir_table_item.Name;
                                // Paths that are not files still get an entry, with error text
                                // that distinguishes directories from missing paths.
                                if (!File.Exists(s))
                                {
                                    if (Directory.Exists(s))
                                    {
                                        a.error += "Directories are not supported.";
                                    }
                                    else
                                    {
                                        a.error += "File does not exist.";
                                    }
                                }
                                adds.Add(a);
                            }
                        }
                        // This call runs even when the drop held no file list, in which case adds
                        // is empty.
                        Module1.files_dropped(_broker.op_MemberSelection(), dir_table_item, adds);
                    }
                }
            }
        }

		#endregion
		#region Utils

		private void OnSelectedItemChanged(Object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			TreeView tv = (TreeView)sender;
			object selected_item = tv.SelectedItem;
			if (selected_item == null)
				return;
			DirectoryTVItem item = (DirectoryTVItem)selected_item;

			// When an item is selected, it is supposed to get keyboard focus. But
			// that doesn't seem to be happening right away, so we have to specifically
			// check whether the control has focus.
			if (item.IsSelected)
			{
				ListView lv = tv == tv_source ? lv_source_dirs : lv_target_dirs;
				ListView other = tv == tv_source ? lv_target_dirs : lv_source_dirs;
				lv.ItemsSource = item.DirItems;
				auto_size_lv(lv);
				// Without keyboard focus the entry list is filled but nothing is selected, and
				// lv_files keeps its previous contents.
				if (tv.IsKeyboardFocusWithin)
				{
					lv.SelectAll();
					other.SelectedItems.Clear();

					// A folder that only holds other folders has no entry to jump to.
					if (item.DirItems.Count > 0)
						jump_to_dir(item.DirItems[0]);

					// Unlike set_active_directory_tv_item, this copies the files of every entry
					// without checking lv's selection.
					ObservableFileItemList items = ((DirectoryTVItem)tv.SelectedItem).FileItems;
					items.Clear();

					foreach (DirectoryTableItem dir in item.DirItems)
						foreach (FileItem file in dir.FileItems)
							items.Add(file);

					lv_files.ItemsSource = items;
					lv_files.BorderBrush = lv.BorderBrush;
					auto_size_lv(lv_files);
				}
			}
		}

		/// <summary>
		/// Setting a fixed width and then NaN forces each column to re-measure to its content.
		/// Assigning NaN alone to a column already at NaN would change nothing.
		/// </summary>
		private void auto_size_lv(ListView lv)
		{
			GridViewColumnCollection columns = ((GridView)lv.View).Columns;
			foreach (GridViewColumn col in columns)
			{
				col.Width = 100;
				col.Width = double.NaN;
			}
		}

		private void OnUrlClick(Object sender, RoutedEventArgs e)
		{
			// Starts whatever the URI names, such as the mailto link built in SetLicenseStatus.
			Process.Start(((Hyperlink)sender).NavigateUri.ToString());
		}

		//_____________________________________________________________________________

		void OnGridViewColumnHeaderClicked(object sender, RoutedEventArgs e)
		{
			GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
			if (headerClicked != null)
			{
				ListSortDirection direction;
				ListView listView = (ListView)e.Source;
				// Clicks on the padding header past the last column are ignored.
				if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
				{
					// Example: clicking Name sorts ascending, clicking Name again sorts
					// descending, and then clicking Size sorts ascending.
					if (headerClicked != _lastHeaderClicked)
					{
						direction = ListSortDirection.Ascending;
					}
					else
					{
						if (Module1.AreComparableEqual(_lastDirection, ListSortDirection.Ascending))
							direction = ListSortDirection.Descending;
						else
							direction = ListSortDirection.Ascending;
					}

					ICollectionView dataView = CollectionViewSource.GetDefaultView(listView.ItemsSource);
					// The column must use a Binding as its DisplayMemberBinding; that binding's
					// path names the property CompareProperty sorts on.
					string binding = ((Binding)headerClicked.Column.DisplayMemberBinding).Path.Path;

					// A source that sorts itself stably is reordered in place. Otherwise the view,
					// which must be a ListCollectionView, gets a custom comparer, with
					// SortDescriptions cleared first so only the comparer applies.
					IStableSortable sortable = listView.ItemsSource as IStableSortable;
					if (sortable != null)
						sortable.stable_sort(new CompareProperty(direction, true, binding, null));
					else
					{
						dataView.SortDescriptions.Clear();
						((ListCollectionView)dataView).CustomSort = new CompareProperty(direction, true, binding, null);
					}
					dataView.Refresh();

					// Keeps the selected row visible after reordering.
					if (listView.SelectedItem != null)
						listView.ScrollIntoView(listView.SelectedItem);

					_lastHeaderClicked = headerClicked;
					_lastDirection = direction;
				}
			}
		}

		private void OnManageMedia_Click(object sender, RoutedEventArgs e)
		{
			Module1.manage_media(_broker.op_MemberSelection());
		}


		private void OnManageLicense_Click(object sender, RoutedEventArgs e)
		{
			// Retries until Singleton.initialize succeeds, showing a message after each failure.
			// The loop exits only on success.
			Singleton s = null;
			while (true)
			{
				try
				{
					s = Singleton.initialize();
					break;
				}
				catch (Exception)
				{
					MessageBox.Show(this, "The specified file is invalid.", "Invalid license file");
				}
			}
			_s = s;
			SetLicenseStatus();
		}

		private void SetLicenseStatus()
		{
			String ident;
			// Nothing changes while no license is loaded.
			if (_s != null)
			{
				StatusBarItem item;
				TextBlock tb;
				Hyperlink link;
				// Whatever item is last in the status bar is removed before the new one is built.
				// If User is missing or empty, that item is still removed and nothing is added.
				if (_status_bar.Items.Count > 0)
					_status_bar.Items.RemoveAt(_status_bar.Items.Count - 1);
				item = new StatusBarItem();
				if (_s.properties.TryGetValue("User", out ident) && !String.IsNullOrEmpty(ident))
				{
					tb = new TextBlock();
					link = new Hyperlink(new Run(ident));
					link.NavigateUri = new System.Uri("mailto:" + ident);
					link.Click += new RoutedEventHandler(OnUrlClick);
					tb.Inlines.Add(new Run("Licensed to: "));
					tb.Inlines.Add(link);
					ident = null;
					// The count is shown only when present, non-empty and not "1": a count of 5
					// adds "  License Count: 5".
					if (_s.properties.TryGetValue("LicenseCount", out ident) && !String.IsNullOrEmpty(ident) && ident != "1")
					{
						tb.Inlines.Add(new Run("  License Count: " + ident));
					}
					tb.Inlines.Add(new Run("  "));
					item = new StatusBarItem();
					item.Content = tb;
					item.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
					_status_bar.Items.Add(item);
				}
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Nested finally blocks make each disposal run even if an earlier one throws. The order is
		/// broker, target map, source map, then directory map.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					_broker.Dispose();
				}
				finally
				{
					try
					{
						target_map.Dispose();
					}
					finally
					{
						try
						{
							source_map.Dispose();
						}
						finally
						{
							dir_map.Dispose();
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
