using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace InstEdNET {
	internal class SelectDirectoryTableItemDlg : Window
	{
		public ListView lv_dir_items;
		private IEnumerable<DirectoryTableItem> _dir_items;

		private void OnOK(object sender, RoutedEventArgs e)
		{
			// OK only closes with a chosen entry; otherwise the dialog stays open after the
			// message.
			if (lv_dir_items.SelectedItem == null) {
				MessageBox.Show(this, "You must select a directory table entry");
			}
			else {
				DialogResult = true;
				Close();
			}
		}
	}
}
