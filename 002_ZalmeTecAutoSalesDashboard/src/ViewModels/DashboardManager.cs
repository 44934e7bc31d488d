namespace ZalmeTec.AutoSalesDashboard.ViewModels
{
    /// <summary>
    /// ViewModel Manager
    /// The main idea is that the DashboardManager can contain cached ViewModels for different View/Sample
    /// In this sample the same ViewModel is used for all Views, so the class itself contain just one property 
    /// </summary>
    public static class DashboardManager
    {
        /// <summary>
        /// The static constructor creates the single shared view model, which starts its background
        /// loads on first access to this class.
        /// </summary>
        static DashboardManager()
        {
            // Initialize main ViewModel
            ViewModel = new DashboardViewModel();
        }

        /// <summary>
        /// All views read this one instance; replacing it does not update views already bound to
        /// the old one.
        /// </summary>
        public static DashboardViewModel ViewModel { get; set; }
    }
}
