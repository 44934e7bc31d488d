namespace ZalmeTec.AutoSalesDashboard.Models
{
    /// <summary>
    /// The order matches the breadcrumb depth: All Regions, region, state, dealer.
    /// </summary>
    public enum FilterType
    {
        All,
        ByRegion,
        ByState,
        ByDealership
    }
}
