// Stand-in for IGExtensions.Framework.Extensions.GridExtension: attached doubles that a storyboard can
// animate, passed on to a ColumnDefinition's Width and a RowDefinition's Height.
using System.Windows;
using System.Windows.Controls;

namespace IGExtensions.Framework.Extensions
{
    public static class GridExtension
    {
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.RegisterAttached(
            "ColumnWidth", typeof(double), typeof(GridExtension),
            new PropertyMetadata(0.0, (d, e) => ((ColumnDefinition)d).Width = new GridLength((double)e.NewValue)));

        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.RegisterAttached(
            "RowHeight", typeof(double), typeof(GridExtension),
            new PropertyMetadata(0.0, (d, e) => ((RowDefinition)d).Height = new GridLength((double)e.NewValue)));
    }
}
