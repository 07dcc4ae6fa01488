using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.IO;

using System.Xml.Serialization;

namespace InstEdNET
{
    /// <summary>
    /// Dialog that edits a single file path; Path holds the accepted value and is only updated from
    /// the text box when OK is pressed.
    /// </summary>
    class PathDialog : Window
    {
        string _path;
        TextBox _path_tb;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        void OnOK(object sender, RoutedEventArgs e)
        {
            // Copy the text box into _path before closing, so cancelling leaves Path unchanged.
            _path = _path_tb.Text;
            DialogResult = true;

            Close();
        }

        void OnUrlClick(object sender, RoutedEventArgs e)
        {
            Process.Start(((Hyperlink)sender).NavigateUri.ToString());
        }

        void OnBrowse(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fd = new Microsoft.Win32.OpenFileDialog();

            // The browse dialog opens in the folder of the path already typed, with that file
            // preselected.
            fd.InitialDirectory = System.IO.Path.GetDirectoryName(_path_tb.Text);
            fd.FileName = _path_tb.Text;
            fd.CheckFileExists = true;
            fd.Multiselect = false;
            fd.Filter = "Text files|*.txt|All Files|*.*";

            bool? result = fd.ShowDialog();
            if (result == true)
            {
                _path_tb.Text = fd.FileName;
            }
        }
    }
}
