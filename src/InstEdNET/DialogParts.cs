using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace InstEdNET
{
    /// <summary>
    /// Pieces that the windows' views are built from.
    /// </summary>
    internal static class DialogParts
    {
        /// <summary>
        /// A list with a grid column for each header and the property it binds, given in pairs.
        /// CompareProperty sorts a column by the path of its binding.
        /// </summary>
        public static void set_columns(ListView lv, params string[] headers_and_properties)
        {
            GridView view = new GridView();
            for (int i = 0; i < headers_and_properties.Length; i += 2)
            {
                GridViewColumn column = new GridViewColumn();
                column.Header = headers_and_properties[i];
                column.DisplayMemberBinding = new Binding(headers_and_properties[i + 1]);
                view.Columns.Add(column);
            }
            lv.View = view;
        }

        /// <summary>
        /// The default button, labelled OK.
        /// </summary>
        public static Button ok_button(RoutedEventHandler on_ok)
        {
            Button ok_btn = new Button();
            ok_btn.Content = "OK";
            ok_btn.IsDefault = true;
            ok_btn.MinWidth = 70;
            ok_btn.Margin = new Thickness(4.0);
            ok_btn.Click += on_ok;
            return ok_btn;
        }

        /// <summary>
        /// OK and Cancel buttons; Cancel closes the dialog with a false result.
        /// </summary>
        public static StackPanel ok_cancel(RoutedEventHandler on_ok)
        {
            StackPanel okcancel = new StackPanel();
            okcancel.Orientation = Orientation.Horizontal;
            okcancel.HorizontalAlignment = HorizontalAlignment.Right;
            okcancel.Children.Add(ok_button(on_ok));
            Button cancel_btn = new Button();
            cancel_btn.Content = "Cancel";
            cancel_btn.IsCancel = true;
            cancel_btn.MinWidth = 70;
            cancel_btn.Margin = new Thickness(4.0);
            okcancel.Children.Add(cancel_btn);
            return okcancel;
        }

        /// <summary>
        /// Shows tree items through their Children with the text of text_property. The item is a
        /// StackPanel whose second child is the text; when bold_property is given, the text is
        /// bold while that property is true.
        /// </summary>
        public static void set_tree_items(TreeView tv, string text_property, string bold_property, bool bind_selection)
        {
            string triggers = bold_property == null ? "" :
                "<HierarchicalDataTemplate.Triggers><DataTrigger Binding='{Binding " + bold_property + "}' Value='True'>" +
                "<Setter TargetName='text' Property='FontWeight' Value='Bold'/></DataTrigger></HierarchicalDataTemplate.Triggers>";
            tv.ItemTemplate = (DataTemplate)XamlReader.Parse(
                "<HierarchicalDataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' ItemsSource='{Binding Children}'>" +
                "<StackPanel Orientation='Horizontal'><Border Width='12' Height='9' Margin='0,0,4,0' BorderThickness='1' BorderBrush='DarkGoldenrod'/>" +
                "<TextBlock Name='text' Text='{Binding " + text_property + "}'/></StackPanel>" + triggers + "</HierarchicalDataTemplate>");

            Style style = new Style(typeof(TreeViewItem));
            Binding expanded = new Binding("IsExpanded");
            expanded.Mode = BindingMode.TwoWay;
            style.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, expanded));
            if (bind_selection)
            {
                Binding selected = new Binding("IsSelected");
                selected.Mode = BindingMode.TwoWay;
                style.Setters.Add(new Setter(TreeViewItem.IsSelectedProperty, selected));
            }
            style.Setters.Add(new Setter(TreeViewItemBehavior.IsBroughtIntoViewWhenSelectedProperty, true));
            tv.ItemContainerStyle = style;
        }
    }
}
