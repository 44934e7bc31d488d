// Stand-in for IGExtensions.Common.Controls.PageBusyIndicator: a progress bar over the page, visible
// while IsBusy is true.
using System.Windows;
using System.Windows.Controls;

namespace IGExtensions.Common.Controls
{
    public class PageBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(PageBusyIndicator),
            new PropertyMetadata(false, (d, e) =>
                ((UIElement)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public PageBusyIndicator()
        {
            Visibility = Visibility.Collapsed;
            Content = new ProgressBar { IsIndeterminate = true, Width = 200, Height = 12 };
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }
}
