using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

internal partial class CompareProperty : IComparer
{
    public ListSortDirection direction;
    public bool IgnoreCase;
    public string property_name;
    public IComparer value_comparer;
    /// <summary>
    /// Not assigned by the constructor, so it stays null until set elsewhere.
    /// </summary>
    private PropertyInfo p;

    /// <summary>
    /// Arguments are stored as given, with no null check on the name or comparer.
    /// </summary>
    public CompareProperty(ListSortDirection dir, bool ci_p, string property_name_p, IComparer value_comparer_p)
    {
        direction = dir;
        IgnoreCase = ci_p;
        property_name = property_name_p;
        value_comparer = value_comparer_p;
    }
}
