/*
 * Read-only pair of a map shape name and its value; the dashboard fills Value with summed dealer
 * shares.
 */
namespace ZalmeTec.AutoSalesDashboard.ViewModels
{
    public sealed class MapElementViewModel
    {
        public MapElementViewModel(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public double Value { get; private set; }
    }
}
