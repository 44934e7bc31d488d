/*
 * Code-behind of the dashboard's main window. Its only handler opens the About view in a modal
 * dialog that this window owns and that cannot be resized.
 */
using System.Windows;
using ZalmeTec.AutoSalesDashboard.Assets.Resources;
using ZalmeTec.AutoSalesDashboard.Views;

namespace ZalmeTec.AutoSalesDashboard
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void AboutButtonClick(object sender, RoutedEventArgs e)
        {
            var aboutView = new AboutView();
            // The dialog takes its size from its content, so the Width and Height set here from
            // GetDesiredSize fix the dialog's size.
            var size = aboutView.GetDesiredSize();
            aboutView.Width = size.Width;
            aboutView.Height = size.Height;
            // ShowDialog blocks until the dialog closes. Owner keeps the dialog above this window.
            new Window
            {
                Title = AppStrings.About,
                Content = aboutView,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Owner = this
            }.ShowDialog();
        }
    }
}
