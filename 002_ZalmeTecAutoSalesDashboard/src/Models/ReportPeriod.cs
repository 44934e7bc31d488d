namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// How far a report reaches back from the newest sale.
    /// </summary>
    public enum ReportPeriod
    {
        Week,
        Month,
        Quarter,
        YearToDate,
        TwelveMonths
    }
}
