/*
 * Code-behind for the about view that logs its loading and measures itself at width 750 with
 * unbounded height, so GetDesiredSize returns the height its content needs.
 */
using System.Windows;
using System.Windows.Controls;
using IGExtensions.Framework;

namespace ZalmeTec.AutoSalesDashboard.Views
{
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            DebugManager.LogTrace("App Info window loading...");
            InitializeComponent();
        }

        public Size GetDesiredSize()
        {
            Measure(new Size(750, double.PositiveInfinity));
            return DesiredSize;
        }
    }
}
