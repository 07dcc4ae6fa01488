using System.Windows.Controls;
using System.Windows;
using System.Collections;
using cliext;

internal partial class PathComparer : IComparer
{
}
