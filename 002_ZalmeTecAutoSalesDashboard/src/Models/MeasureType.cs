namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// Revenue sums the prices of the sales, Volume counts them.
    /// </summary>
    public enum MeasureType
    {
        Revenue,
        Volume
    }
}
