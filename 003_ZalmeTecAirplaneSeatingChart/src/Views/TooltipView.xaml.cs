using System.Windows.Controls;

namespace ZalmeTec.AirplaneSeatingChart.Views
{
    /// <summary>
    /// The hovered seat's name, class and rating; hidden while no seat is hovered.
    /// </summary>
    public partial class TooltipView : UserControl
    {
        public TooltipView()
        {
            InitializeComponent();
        }
    }
}
