using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace InstEdNET
{
    /// <summary>
    /// Modal dialog showing an error message.
    /// </summary>
    class ErrorDlg : Window
    {
        string _error;

        // event handlers
        private void OnOK(object sender, RoutedEventArgs e)
        {	// OK pressed, dialog is finished
            // Setting DialogResult gives true to the code that showed the dialog modally.
            DialogResult = true;
            Close();
        }
    };
}
