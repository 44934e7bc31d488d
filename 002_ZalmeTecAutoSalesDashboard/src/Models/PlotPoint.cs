namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// One point of the sales chart: the measure over the day or month its label names.
    /// </summary>
    public class PlotPoint
    {
        public string Label { get; set; }

        public double Value { get; set; }
    }
}
