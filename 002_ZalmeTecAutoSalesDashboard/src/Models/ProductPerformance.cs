/*
 * A car model and its summed measure, for the product ranking.
 */
namespace ZalmeTec.AutoSalesDashboard.Models
{
    public class ProductPerformance
    {
        public string Model { get; set; }

        public double Sales { get; set; }
    }
}
