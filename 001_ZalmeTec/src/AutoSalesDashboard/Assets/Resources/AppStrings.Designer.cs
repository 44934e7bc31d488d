namespace ZalmeTec.AutoSalesDashboard.Assets.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public AppStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalmeTec.AutoSalesDashboard.Assets.Resources.AppStrings", typeof(AppStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string All_Regions {
            get {
                return ResourceManager.GetString("All_Regions", resourceCulture);
            }
        }
        
        public static string AppInfo {
            get {
                return ResourceManager.GetString("AppInfo", resourceCulture);
            }
        }

        public static string AppInfoDownloadLink {
            get {
                return ResourceManager.GetString("AppInfoDownloadLink", resourceCulture);
            }
        }
        
        public static string AppInfoDownloadLinkUrl {
            get {
                return ResourceManager.GetString("AppInfoDownloadLinkUrl", resourceCulture);
            }
        }

        public static string AppInfoWebsiteLink {
            get {
                return ResourceManager.GetString("AppInfoWebsiteLink", resourceCulture);
            }
        }       
        
        public static string AppInfoWebsiteLinkUrl {
            get {
                return ResourceManager.GetString("AppInfoWebsiteLinkUrl", resourceCulture);
            }
        }
        
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }

        public static string AppSubTitle {
            get {
                return ResourceManager.GetString("AppSubTitle", resourceCulture);
            }
        }

        public static string AppView_Map {
            get {
                return ResourceManager.GetString("AppView_Map", resourceCulture);
            }
        }
        
        public static string AppView_PivotGrid {
            get {
                return ResourceManager.GetString("AppView_PivotGrid", resourceCulture);
            }
        }
        
        public static string Busy_Text {
            get {
                return ResourceManager.GetString("Busy_Text", resourceCulture);
            }
        }
        
        public static string Category_ {
            get {
                return ResourceManager.GetString("Category_", resourceCulture);
            }
        }
        
        public static string ColumnsAreaBackgroundText {
            get {
                return ResourceManager.GetString("ColumnsAreaBackgroundText", resourceCulture);
            }
        }
        
        public static string Company_Ltd {
            get {
                return ResourceManager.GetString("Company_Ltd", resourceCulture);
            }
        }
        
        public static string CubesDropDownInitialText {
            get {
                return ResourceManager.GetString("CubesDropDownInitialText", resourceCulture);
            }
        }
        
        public static string DatabasesDropDownInitialText {
            get {
                return ResourceManager.GetString("DatabasesDropDownInitialText", resourceCulture);
            }
        }
        
        public static string Dealer {
            get {
                return ResourceManager.GetString("Dealer", resourceCulture);
            }
        }
        
        public static string DealershipName {
            get {
                return ResourceManager.GetString("DealershipName", resourceCulture);
            }
        }
        
        public static string DeferredUpdateLayoutCheckBoxLabel {
            get {
                return ResourceManager.GetString("DeferredUpdateLayoutCheckBoxLabel", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DimensionsAreaBackgroundText {
            get {
                return ResourceManager.GetString("DimensionsAreaBackgroundText", resourceCulture);
            }
        }
        
        public static string Doors_ {
            get {
                return ResourceManager.GetString("Doors_", resourceCulture);
            }
        }
        
        public static string eMail_ {
            get {
                return ResourceManager.GetString("eMail_", resourceCulture);
            }
        }
        
        public static string FiltersAreaBackgroundText {
            get {
                return ResourceManager.GetString("FiltersAreaBackgroundText", resourceCulture);
            }
        }
        
        public static string Full_Name_ {
            get {
                return ResourceManager.GetString("Full_Name_", resourceCulture);
            }
        }
        
        public static string Hire_Date_ {
            get {
                return ResourceManager.GetString("Hire_Date_", resourceCulture);
            }
        }
        
        public static string HP_ {
            get {
                return ResourceManager.GetString("HP_", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Last_12_Months {
            get {
                return ResourceManager.GetString("Last_12_Months", resourceCulture);
            }
        }
        
        public static string Last_Month {
            get {
                return ResourceManager.GetString("Last_Month", resourceCulture);
            }
        }
        
        public static string Last_Quarter {
            get {
                return ResourceManager.GetString("Last_Quarter", resourceCulture);
            }
        }
        
        public static string Last_Week {
            get {
                return ResourceManager.GetString("Last_Week", resourceCulture);
            }
        }
        
        public static string Last_Year {
            get {
                return ResourceManager.GetString("Last_Year", resourceCulture);
            }
        }
        
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string Measure {
            get {
                return ResourceManager.GetString("Measure", resourceCulture);
            }
        }
        
        public static string MeasureGroupsDropDownInitialText {
            get {
                return ResourceManager.GetString("MeasureGroupsDropDownInitialText", resourceCulture);
            }
        }
        
        public static string MeasuresAreaBackgroundText {
            get {
                return ResourceManager.GetString("MeasuresAreaBackgroundText", resourceCulture);
            }
        }
        
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        public static string Model_ {
            get {
                return ResourceManager.GetString("Model_", resourceCulture);
            }
        }
        
        public static string Model_Performance {
            get {
                return ResourceManager.GetString("Model_Performance", resourceCulture);
            }
        }
        
        public static string Name_ {
            get {
                return ResourceManager.GetString("Name_", resourceCulture);
            }
        }
        
        public static string Overall_Performance {
            get {
                return ResourceManager.GetString("Overall_Performance", resourceCulture);
            }
        }
        
        public static string PanelCollectionsAreaLabel {
            get {
                return ResourceManager.GetString("PanelCollectionsAreaLabel", resourceCulture);
            }
        }
        
        public static string Percent_Of_Region_Revenue {
            get {
                return ResourceManager.GetString("Percent_Of_Region_Revenue", resourceCulture);
            }
        }
        
        public static string Percentage_Of_Target {
            get {
                return ResourceManager.GetString("Percentage_Of_Target", resourceCulture);
            }
        }
        
        public static string Phone_ {
            get {
                return ResourceManager.GetString("Phone_", resourceCulture);
            }
        }
        
        public static string Pivot_Grid {
            get {
                return ResourceManager.GetString("Pivot_Grid", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static string Revenue {
            get {
                return ResourceManager.GetString("Revenue", resourceCulture);
            }
        }
        
        public static string RowsAreaBackgroundText {
            get {
                return ResourceManager.GetString("RowsAreaBackgroundText", resourceCulture);
            }
        }
        
        public static string Sale_Data_For {
            get {
                return ResourceManager.GetString("Sale_Data_For", resourceCulture);
            }
        }
        
        public static string Sales {
            get {
                return ResourceManager.GetString("Sales", resourceCulture);
            }
        }
        
        public static string Sales_Person {
            get {
                return ResourceManager.GetString("Sales_Person", resourceCulture);
            }
        }
        
        public static string SalesFormat {
            get {
                return ResourceManager.GetString("SalesFormat", resourceCulture);
            }
        }
        
        public static string Salesperson_Performance {
            get {
                return ResourceManager.GetString("Salesperson_Performance", resourceCulture);
            }
        }
        
        public static string Select_Dealer {
            get {
                return ResourceManager.GetString("Select_Dealer", resourceCulture);
            }
        }
        
        public static string Select_Region {
            get {
                return ResourceManager.GetString("Select_Region", resourceCulture);
            }
        }
        
        public static string Trailing {
            get {
                return ResourceManager.GetString("Trailing", resourceCulture);
            }
        }
        
        public static string TrailingMax {
            get {
                return ResourceManager.GetString("TrailingMax", resourceCulture);
            }
        }
        
        public static string TrailingMonth {
            get {
                return ResourceManager.GetString("TrailingMonth", resourceCulture);
            }
        }
        
        public static string TrailingQuarter {
            get {
                return ResourceManager.GetString("TrailingQuarter", resourceCulture);
            }
        }
        
        public static string TrailingWeek {
            get {
                return ResourceManager.GetString("TrailingWeek", resourceCulture);
            }
        }
        
        public static string TrailingYear {
            get {
                return ResourceManager.GetString("TrailingYear", resourceCulture);
            }
        }
        
        public static string UpdateLayoutButtonText {
            get {
                return ResourceManager.GetString("UpdateLayoutButtonText", resourceCulture);
            }
        }
        
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        public static string Year_To_Date {
            get {
                return ResourceManager.GetString("Year_To_Date", resourceCulture);
            }
        }
    }
}
