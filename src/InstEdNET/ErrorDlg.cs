/*
 * Shows a block of error text in a 500 by 300 window, with a read-only, wrapping, scrollable text
 * box above an OK button; pressing OK sets DialogResult to true and closes the window.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace InstEdNET
{
    class ErrorDlg : Window
    {
        string _error;

        public ErrorDlg(string error)
        {
            _error = error;
            Title = "Errors";
            Width = 500;
            Height = 300;

            TextBox text = new TextBox();
            text.Text = _error;
            text.IsReadOnly = true;
            text.TextWrapping = TextWrapping.Wrap;
            text.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Button ok_btn = DialogParts.ok_button(new RoutedEventHandler(OnOK));
            ok_btn.HorizontalAlignment = HorizontalAlignment.Right;
            DockPanel dock = new DockPanel();
            DockPanel.SetDock(ok_btn, Dock.Bottom);
            dock.Children.Add(ok_btn);
            // The button is added first and docked to the bottom, so the text box, added last,
            // takes all the remaining space as the DockPanel's filling last child.
            dock.Children.Add(text);
            Content = dock;
        }

        // event handlers
        private void OnOK(object sender, RoutedEventArgs e)
        {	// OK pressed, dialog is finished
            DialogResult = true;
            Close();
        }
    };
}
