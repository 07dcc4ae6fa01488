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
    /// Not assigned by the constructor; Compare looks the property up on first use.
    /// </summary>
    private PropertyInfo property_info;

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

    /// <summary>
    /// Compares the property_name values of two items: through value_comparer when one is given,
    /// else ignoring case for strings when IgnoreCase is set, else by the values' own ordering.
    /// Descending reverses the result.
    /// </summary>
    public int Compare(object x, object y)
    {
        if (property_info == null)
            property_info = x.GetType().GetProperty(property_name);
        object x_value = property_info.GetValue(x, null);
        object y_value = property_info.GetValue(y, null);
        int result;
        if (value_comparer != null)
            result = value_comparer.Compare(x_value, y_value);
        else if (IgnoreCase)
            result = CaseInsensitiveComparer.Default.Compare(x_value, y_value);
        else
            result = Comparer.Default.Compare(x_value, y_value);
        return direction == ListSortDirection.Descending ? -result : result;
    }
}
