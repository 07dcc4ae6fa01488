using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using cliext;

namespace InstEdNET
{
	internal unsafe partial class MSIFilesDlg
	{
		/// <summary>
		/// One MediaItem per Media row; each file's MediaItems and each MediaItem's FileItems refer
		/// to these.
		/// </summary>
		public readonly MediaItemCollection media_items;
		/// <summary>
		/// The folder the source tree lies in: the package's folder, or a tree built for it.
		/// </summary>
		public string source_folder;

		/// <summary>
		/// Builds the window from the tab's tables: a DirectoryTableItem per Directory row, linked
		/// to its parent and mapped into the source and target trees, and a FileItem per File row
		/// in the directory of its component, with the media whose sequence range holds it.
		/// </summary>
		public MSIFilesDlg(EditableMsiFileTab* tab, IDirectoryPaths* paths, DlgToTableBroker* broker)
		{
			_tab = tab;
			_paths = paths;
			_broker = new DialogBrokerHandle(broker);
			_jumping_enabled = true;
			dir_map = new CloneableDirectoryTable();
			source_map = new SourceDirectoryMap();
			target_map = new TargetDirectoryMap();
			source_root = new SourceDirectoryItem();
			target_root = new TargetDirectoryItem();
			media_items = new MediaItemCollection();

			InstEd.MsiPackage package = tab->package();
			use_short_names = package.uses_short_names();
			source_folder = package.folder;

			Microsoft.VisualC.StlClr.GenericPair<DirectoryTableIterator, bool> inserted = null;
			foreach (string[] row in package.rows("Directory"))
			{
				DirectoryTableItem dir = new DirectoryTableItem();
				dir.Name = row[0];
				dir.TargetPath = paths->target_path(row[0]);
				dir.SourcePath = paths->source_path(row[0], use_short_names);
				dir_map.insert(ref inserted, cliext.impl.TreeTraits<string, DirectoryTableItem>.make_value(row[0], dir));
			}
			DirectoryTableIterator end = dir_map.end();
			foreach (string[] row in package.rows("Directory"))
			{
				DirectoryTableIterator parent = dir_map.find(package.field("Directory", row, "Directory_Parent"));
				if (parent.op_Inequality(ref end) && parent.get_ref().first != row[0])
					parent.get_ref().second.AddChild(find_dir(row[0]));
			}
			for (DirectoryTableIterator it = dir_map.begin(); it.op_Inequality(ref end); it = DirectoryTableIterator.op_Increment(ref it))
				if (it.get_ref().second.Parent == null)
					Module1.MapDirectoryTree(it.get_ref().second, source_map, target_map, source_root, target_root, true);

			foreach (string[] row in package.rows("Media"))
			{
				MediaItem media = new MediaItem();
				media.Identifier = int.Parse(row[0]);
				media.Cabinet = package.field("Media", row, "Cabinet");
				media_items.Add(media);
			}
			foreach (string[] row in package.rows("File"))
				Module1.AddFileItem(this, package, row);

			build_view();
		}

		/// <summary>
		/// Takes root as the folder of the source tree; every file's SourcePath follows it.
		/// </summary>
		public void use_source_root(string root)
		{
			source_folder = root;
			DirectoryTableIterator end = dir_map.end();
			for (DirectoryTableIterator it = dir_map.begin(); it.op_Inequality(ref end); it = DirectoryTableIterator.op_Increment(ref it))
				foreach (FileItem file in it.get_ref().second.FileItems)
					file.SourcePath = System.IO.Path.Combine(root, file.DirItem.SourcePath, file.SourceFilename);
		}

		public DirectoryTableItem find_dir(string name)
		{
			return dir_map.find(name).get_ref().second;
		}

		/// <summary>
		/// Selects the directory's items in both trees, so the tree that was not clicked follows;
		/// nothing moves while jumping is off (Ctrl held).
		/// </summary>
		public void jump_to_dir(DirectoryTableItem dir)
		{
			if (!JumpingEnabled)
				return;
			if (dir.SourceItem != null && !dir.SourceItem.IsSelected)
				dir.SourceItem.IsSelected = true;
			if (dir.TargetItem != null && !dir.TargetItem.IsSelected)
				dir.TargetItem.IsSelected = true;
		}

		/// <summary>
		/// Shows the file's directory in the source tree and selects the file in the file list.
		/// </summary>
		public void jump_to_file(FileItem file)
		{
			set_active_directory_tv_item(tv_source, file.DirItem.SourceItem);
			lv_files.SelectedItem = file;
			lv_files.ScrollIntoView(file);
		}

		void build_view()
		{
			Title = "File Manager";
			Width = 900;
			Height = 650;
			AllowDrop = true;
			Closing += new CancelEventHandler(OnClosing);

			tv_source = new TreeView();
			tv_target = new TreeView();
			lv_source_dirs = new ListView();
			lv_target_dirs = new ListView();
			lv_files = new ListView();
			lv_source_dirs.ItemsSource = new ObservableItemList();
			lv_target_dirs.ItemsSource = new ObservableItemList();
			lv_files.ItemsSource = new ObservableFileItemList();
			lv_source_dirs.BorderBrush = Brushes.SteelBlue;
			lv_target_dirs.BorderBrush = Brushes.DarkOrange;
			lv_files.BorderThickness = new Thickness(2.0);
			foreach (TreeView tv in new TreeView[] { tv_source, tv_target })
			{
				DialogParts.set_tree_items(tv, "Name", "HasFiles", true);
				tv.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(OnSelectedItemChanged);
			}
			tv_source.ItemsSource = source_root.Children;
			tv_target.ItemsSource = target_root.Children;
			foreach (ListView lv in new ListView[] { lv_source_dirs, lv_target_dirs })
				DialogParts.set_columns(lv, "Directory", "Name", "Target Path", "TargetPath", "Source Path", "SourcePath");
			DialogParts.set_columns(lv_files, "File", "Identifier", "Target Name", "TargetFilename", "Source Name", "SourceFilename",
				"Component", "Component", "Directory", "Directory", "Cabinet", "Cabinet", "Target Path", "TargetPath", "Source Path", "SourcePath");
			foreach (ListView lv in new ListView[] { lv_source_dirs, lv_target_dirs, lv_files })
				lv.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnGridViewColumnHeaderClicked));

			Grid trees = new Grid();
			trees.ColumnDefinitions.Add(new ColumnDefinition());
			trees.ColumnDefinitions.Add(new ColumnDefinition());
			trees.Children.Add(tree_pane("Source tree (drop files on a folder to add them)", tv_source, lv_source_dirs, 0));
			trees.Children.Add(tree_pane("Target tree", tv_target, lv_target_dirs, 1));

			Grid main = new Grid();
			main.RowDefinitions.Add(new RowDefinition());
			main.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			main.RowDefinitions.Add(new RowDefinition());
			GridSplitter splitter = new GridSplitter();
			splitter.Height = 5;
			splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
			Grid.SetRow(splitter, 1);
			Grid.SetRow(lv_files, 2);
			main.Children.Add(trees);
			main.Children.Add(splitter);
			main.Children.Add(lv_files);

			Menu menu = new Menu();
			MenuItem tools = new MenuItem();
			tools.Header = "_Tools";
			MenuItem media = new MenuItem();
			media.Header = "Manage _Media...";
			media.Click += new RoutedEventHandler(OnManageMedia_Click);
			MenuItem license = new MenuItem();
			license.Header = "Manage _License...";
			license.Click += new RoutedEventHandler(OnManageLicense_Click);
			tools.Items.Add(media);
			tools.Items.Add(license);
			menu.Items.Add(tools);

			// The last item is the licence status, which SetLicenseStatus replaces.
			_status_bar = new StatusBar();
			StatusBarItem status = new StatusBarItem();
			status.Content = "Not licensed";
			status.HorizontalAlignment = HorizontalAlignment.Right;
			_status_bar.Items.Add(status);

			DockPanel dock = new DockPanel();
			DockPanel.SetDock(menu, Dock.Top);
			DockPanel.SetDock(_status_bar, Dock.Bottom);
			dock.Children.Add(menu);
			dock.Children.Add(_status_bar);
			dock.Children.Add(main);
			Content = dock;
		}

		/// <summary>
		/// A tree above the list of its selected node's directory entries, scrolled as one.
		/// </summary>
		static GroupBox tree_pane(string header, TreeView tv, ListView dirs, int column)
		{
			StackPanel sp = new StackPanel();
			sp.Children.Add(tv);
			sp.Children.Add(dirs);
			MyScrollViewer scroll = new MyScrollViewer();
			scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
			scroll.Content = sp;
			GroupBox box = new GroupBox();
			box.Header = header;
			box.Content = scroll;
			Grid.SetColumn(box, column);
			return box;
		}
	}
}
