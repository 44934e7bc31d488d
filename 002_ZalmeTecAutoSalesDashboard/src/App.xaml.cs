using System.Windows;

namespace ZalmeTec.AutoSalesDashboard
{
    public partial class App : Application
    {
    }
}
