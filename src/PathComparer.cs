using System.Windows.Controls;
using System.Windows;
using System.Collections;
using cliext;

internal partial class PathComparer : IComparer
{
    /// <summary>
    /// Compares two paths folder by folder on '\', ignoring case, so "App\bin" sorts right after
    /// "App" and before "App Data". A path that is a prefix of the other sorts first.
    /// </summary>
    public int Compare(object x, object y)
    {
        if (x == null || y == null)
            return Comparer.Default.Compare(x, y);
        string[] x_parts = ((string)x).Split('\\');
        string[] y_parts = ((string)y).Split('\\');
        for (int i = 0; i < x_parts.Length && i < y_parts.Length; ++i)
        {
            int result = string.Compare(x_parts[i], y_parts[i], true);
            if (result != 0)
                return result;
        }
        return x_parts.Length.CompareTo(y_parts.Length);
    }
}
