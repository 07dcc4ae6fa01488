/*
 * Shows a small dialog that asks for a file path. It has a text box prefilled from the given path,
 * a Browse button that picks an existing file, a link to that path's folder, and OK and Cancel
 * buttons. Only OK copies the text box into Path and sets DialogResult true, so after Cancel, Path
 * still holds the path passed in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.IO;

using System.Xml.Serialization;

namespace InstEdNET
{
    class PathDialog : Window
    {
        string _path;
        TextBox _path_tb;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Asks for a file, starting from path; the link opens the folder that path is in.
        /// </summary>
        public PathDialog(string title, string prompt, string path)
        {
            _path = path;
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;

            StackPanel sp = new StackPanel();
            sp.Margin = new Thickness(4.0);
            TextBlock text = new TextBlock();
            text.Margin = new Thickness(4.0);
            text.Inlines.Add(new Run(prompt + " "));
            Hyperlink link = new Hyperlink(new Run("Open the folder"));
            link.NavigateUri = new System.Uri(System.IO.Path.GetDirectoryName(path));
            link.Click += new RoutedEventHandler(OnUrlClick);
            text.Inlines.Add(link);
            sp.Children.Add(text);

            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            _path_tb = new TextBox();
            _path_tb.Text = path;
            _path_tb.MinWidth = 350;
            _path_tb.Margin = new Thickness(4.0);
            row.Children.Add(_path_tb);
            Button browse = new Button();
            browse.Content = "Browse...";
            browse.Margin = new Thickness(4.0);
            browse.Click += new RoutedEventHandler(OnBrowse);
            row.Children.Add(browse);
            sp.Children.Add(row);
            // The shared OK/Cancel row is given OnOK as its OK handler.
            sp.Children.Add(DialogParts.ok_cancel(new RoutedEventHandler(OnOK)));
            Content = sp;
        }

        void OnOK(object sender, RoutedEventArgs e)
        {
            _path = _path_tb.Text;
            DialogResult = true;

            Close();
        }

        void OnUrlClick(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the folder URI to the shell, which opens the folder.
            Process.Start(((Hyperlink)sender).NavigateUri.ToString());
        }

        void OnBrowse(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fd = new Microsoft.Win32.OpenFileDialog();

            // The browse dialog opens in the folder of the path already typed, with that file
            // preselected; an empty or malformed path leaves the dialog's own starting folder.
            try
            {
                fd.InitialDirectory = System.IO.Path.GetDirectoryName(_path_tb.Text);
            }
            catch (System.ArgumentException)
            {
            }
            fd.FileName = _path_tb.Text;
            // Only one file can be chosen, and it must already exist.
            fd.CheckFileExists = true;
            fd.Multiselect = false;
            fd.Filter = "Text files|*.txt|All Files|*.*";

            // ShowDialog returns a nullable bool, and only true, a confirmed choice, replaces the
            // text, so cancelling keeps what was typed.
            if (fd.ShowDialog() == true)
            {
                _path_tb.Text = fd.FileName;
            }
        }
    }
}
