namespace ZalmeTec.AutoSalesDashboard.ViewModels
{
    /// <summary>
    /// One breadcrumb: Value is the filter key (a region, a state or a dealer Id; null at the root),
    /// Text is what the crumb shows.
    /// </summary>
    public sealed class BreadCrumbViewModel
    {
        public BreadCrumbViewModel(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; private set; }

        public string Text { get; private set; }
    }
}
