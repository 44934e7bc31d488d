/*
 * Extends a common localizer with the application's own string resources, exposing them through an
 * instance property for binding.
 */
namespace ZalmeTec.AutoSalesDashboard.Assets
{
    using IGExtensions.Common.Assets.Resources;
    using Resources;

    public class AssetsLocalizer : CommonLocalizer
    {
        /// <summary>
        /// Static, so every localizer instance returns this same object.
        /// </summary>
        static readonly AppStrings AppStringsAssets = new AppStrings();

        public AssetsLocalizer()
        {
        }

        public AppStrings AppStrings
        {
            get { return AppStringsAssets; }
        }

    }
}
