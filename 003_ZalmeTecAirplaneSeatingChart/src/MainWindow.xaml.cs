using System;
using System.Windows;
using ZalmeTec.AirplaneSeatingChart.Views;

namespace ZalmeTec.AirplaneSeatingChart
{
    /// <summary>
    /// Shows the splash first; once it is drawn, the frame navigates to the seat map.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            MainFrame.ContentRendered += SplashRendered;
            MainFrame.Navigate(new SplashScreenView());
        }

        private void SplashRendered(object sender, EventArgs e)
        {
            MainFrame.ContentRendered -= SplashRendered;
            MainFrame.Navigate(new SeatingMapView());
        }
    }
}
