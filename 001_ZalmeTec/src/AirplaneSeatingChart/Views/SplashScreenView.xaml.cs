/*
 * Code-behind for a splash screen control that only loads its XAML-defined content.
 */
namespace ZalmeTec.AirplaneSeatingChart.Views
{
    using System.Windows.Controls;

    public partial class SplashScreenView : UserControl
    {
        public SplashScreenView()
        {
            this.InitializeComponent();
        }
    }
}
