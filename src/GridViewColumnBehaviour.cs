using System.Windows;
using System.Windows.Controls;

internal class GridViewColumnBehaviour
{
   // using a DependencyProperty as the backing store for SortPropertyName.
   // This enables animation, styling, binding, etc...
   public static DependencyProperty SortPropertyNameProperty =

   DependencyProperty.RegisterAttached( "SortPropertyName", typeof(string), typeof(GridViewColumn) );

   public static string GetSortPropertyName( GridViewColumn col )
   {
      // Returns null for a column where the property was never set, since no default metadata is
      // registered.
      return (string)col.GetValue( SortPropertyNameProperty );
   }

   public static void SetSortPropertyName( GridViewColumn col, string value )
   {
      col.SetValue( SortPropertyNameProperty, value );
   }
}
