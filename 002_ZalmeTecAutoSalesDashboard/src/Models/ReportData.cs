using System.Collections.Generic;

namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// The measure over time, per sales person and per car model, for one period and filter.
    /// </summary>
    public class ReportData
    {
        public IEnumerable<PlotPoint> Sales { get; set; }

        public IEnumerable<SalesPersonPerformance> SalesPeople { get; set; }

        public IEnumerable<ProductPerformance> Products { get; set; }
    }
}
