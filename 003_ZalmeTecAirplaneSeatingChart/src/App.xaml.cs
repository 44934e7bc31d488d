using System.Windows;

namespace ZalmeTec.AirplaneSeatingChart
{
    public partial class App : Application
    {
    }
}
