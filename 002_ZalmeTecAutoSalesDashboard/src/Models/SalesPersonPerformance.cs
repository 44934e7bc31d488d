/*
 * A sales person and their summed measure, for the people ranking.
 */
namespace ZalmeTec.AutoSalesDashboard.Models
{
    public class SalesPersonPerformance
    {
        public string Name { get; set; }

        public double Sales { get; set; }
    }
}
