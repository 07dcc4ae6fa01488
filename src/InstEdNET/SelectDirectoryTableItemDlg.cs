/*
 * Lists the given DirectoryTableItem entries in a single-selection list view under a prompt. The
 * OK handler refuses to finish until a row is selected, then sets DialogResult to true so the
 * caller can read lv_dir_items.SelectedItem.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace InstEdNET {
	internal class SelectDirectoryTableItemDlg : Window
	{
		public ListView lv_dir_items;
		private IEnumerable<DirectoryTableItem> _dir_items;

		/// <summary>
		/// Asks which of a tree node's Directory table entries is meant.
		/// </summary>
		public SelectDirectoryTableItemDlg(IEnumerable<DirectoryTableItem> dir_items)
		{
			_dir_items = dir_items;
			Title = "Select a Directory table entry";
			SizeToContent = SizeToContent.WidthAndHeight;

			lv_dir_items = new ListView();
			lv_dir_items.SelectionMode = SelectionMode.Single;
			lv_dir_items.Margin = new Thickness(4.0);
			DialogParts.set_columns(lv_dir_items, "Directory", "Name", "Target Path", "TargetPath", "Source Path", "SourcePath");
			// The list binds to the enumerable passed in, not a copy.
			lv_dir_items.ItemsSource = _dir_items;
			StackPanel sp = new StackPanel();
			TextBlock text = new TextBlock();
			text.Text = "This folder has several Directory table entries. Choose the one to add the files to.";
			text.Margin = new Thickness(4.0);
			sp.Children.Add(text);
			sp.Children.Add(lv_dir_items);
			sp.Children.Add(DialogParts.ok_cancel(new RoutedEventHandler(OnOK)));
			Content = sp;
		}

		private void OnOK(object sender, RoutedEventArgs e)
		{
			// With no selection the window stays open, so a true result always comes with a
			// selected item.
			if (lv_dir_items.SelectedItem == null) {
				MessageBox.Show(this, "You must select a directory table entry");
			}
			else {
				// Makes ShowDialog return true, telling the caller a row was chosen.
				DialogResult = true;
				Close();
			}
		}
	}
}
