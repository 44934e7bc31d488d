/*
 * Holds the dashboard's state and loads its data on three background workers started from the
 * constructor: dealers and twelve months of transactions once, and report data again whenever the
 * measure, period or filter changes. Completion handlers publish results through change-notifying
 * properties and clear IsBusy once all three loads have succeeded. Map element values come from
 * dealer shares and are built only after both the dealer list and the matching map layer names
 * have arrived, in either order. Region, state, dealer and breadcrumb selections set the filter
 * and crumb trail, and RefreshReportData keeps at most one pending report request while a load
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using IGExtensions.Framework;
using ZalmeTec.AutoSalesDashboard.Assets.Resources;
using ZalmeTec.AutoSalesDashboard.Models;
using ZalmeTec.AutoSalesDashboard.Services;
using Transaction = ZalmeTec.AutoSalesDashboard.Models.Transaction;

namespace ZalmeTec.AutoSalesDashboard.ViewModels
{
    /// <summary>
    /// This is the main view model for DashboardView.
    /// </summary>
    public class DashboardViewModel : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Each worker runs one AutoSalesService call in DoWork and hands its result to its own
        /// completion handler.
        /// </summary>
        private readonly BackgroundWorker _workerDealers;
        private readonly BackgroundWorker _workerReportData;
        private readonly BackgroundWorker _workerTransactions;

        /// <summary>
        /// Cleared when all three loaded flags are true, and also when a report load fails.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Set once the view registers the matching map layer names; together with _isDealersLoaded
        /// it decides when map elements can be built.
        /// </summary>
        private bool _isMapStatesLayerImported;
        private bool _isMapRegionsLayerImported;

        /// <summary>
        /// Each flag is set only after a successful load and is never reset to false, so the
        /// all-loaded check stays satisfied for all later report loads.
        /// </summary>
        private bool _isTransactionsLoaded;
        private bool _isReportDataLoaded;
        private bool _isDealersLoaded;
        /// <summary>
        /// Set when a report refresh is asked for while the report worker is busy;
        /// GetReportCompleted clears it and starts a new load instead of using the finished result.
        /// </summary>
        private bool _isReportDataRequested;

        /// <summary>
        /// Shape names supplied by the view; every name gets one map element, even one with no
        /// dealers.
        /// </summary>
        private IEnumerable<string> _mapElementStateNames;
        private IEnumerable<string> _mapElementRegionNames;

        private IEnumerable<MapElementViewModel> _mapStatesData;
        private IEnumerable<MapElementViewModel> _mapRegionsData;

        private IEnumerable<Transaction> _transactions;
        private IEnumerable<Dealer> _dealers;
        private IEnumerable<PlotPoint> _sales;
        private IEnumerable<SalesPersonPerformance> _salesPersonPerformance;
        private IEnumerable<ProductPerformance> _carModelPerformance;

        /// <summary>
        /// Selection inputs read by the report worker's DoWork on the background thread.
        /// </summary>
        private ReportPeriod _selectedPeriod;
        private MeasureType _selectedMeasure;
        private FilterType _filterByType;
        /// <summary>
        /// Holds a region name, state name or dealer Id depending on _filterByType, and is null for
        /// FilterType.All.
        /// </summary>
        private string _filter;

        /// <summary>
        /// The root crumb at index 0 is never removed, and BreadCrumbClicked casts a crumb's index
        /// to FilterType, so the trail order root, region, state, dealer must match that enum.
        /// </summary>
        private readonly ObservableCollection<BreadCrumbViewModel> _breadCrumbs;

        #endregion

        #region Constructors

        /// <summary>
        /// The defaults are set before any worker starts, because the report worker's DoWork reads
        /// the measure, period and filter fields.
        /// </summary>
        public DashboardViewModel()
        {
            _selectedMeasure = MeasureType.Revenue;
            _selectedPeriod = ReportPeriod.Quarter;

            _filterByType = FilterType.All;
            _filter = null;

            _isDealersLoaded = false;
            _isTransactionsLoaded = false;
            _isReportDataLoaded = false;

            // Starts busy; cleared after dealers, transactions and report data have each loaded,
            // or when a report load fails.
            IsBusy = true;

            // The root crumb carries a null value, which BreadCrumbClicked copies into _filter
            // when it is clicked.
            _breadCrumbs = new ObservableCollection<BreadCrumbViewModel>
            {
                new BreadCrumbViewModel(null, AppStrings.All_Regions)
            };

            _workerDealers = new BackgroundWorker();
            _workerReportData = new BackgroundWorker();
            _workerTransactions = new BackgroundWorker();

            _workerDealers.DoWork += (o, args) =>
            {
                args.Result = AutoSalesService.GetDealers();
            };

            _workerReportData.DoWork += (o, args) =>
            {
                // The fields are read when the worker runs, not when the request was made; a
                // selection changed during a load is handled by the queued reload.
                args.Result = AutoSalesService.GetReportData(_selectedMeasure, _selectedPeriod, _filterByType, _filter);
            };

            _workerTransactions.DoWork += (o, args) =>
            {
                // Transactions always cover twelve months, independent of SelectedPeriod.
                args.Result = AutoSalesService.GetTransactions(ReportPeriod.TwelveMonths);
            };


            _workerDealers.RunWorkerCompleted += GetDealersCompleted;
            _workerReportData.RunWorkerCompleted += GetReportCompleted;
            _workerTransactions.RunWorkerCompleted += GetTransactionsCompleted;


            // Dealers and transactions are loaded only here; only report data is reloaded later.
            _workerDealers.RunWorkerAsync();
            _workerTransactions.RunWorkerAsync();

            // Starting through RefreshReportData applies the worker's busy check like every later
            // reload.
            RefreshReportData();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Map setters receive a new array on every rebuild, so the reference check always lets the
        /// change notification through.
        /// </summary>
        public IEnumerable<MapElementViewModel> MapStatesData
        {
            get
            {
                return _mapStatesData;
            }
            private set
            {
                if (_mapStatesData != value)
                {
                    _mapStatesData = value;
                    OnPropertyChanged("MapStatesData");
                }
            }
        }

        public IEnumerable<MapElementViewModel> MapRegionsData
        {
            get
            {
                return _mapRegionsData;
            }
            private set
            {
                if (_mapRegionsData != value)
                {
                    _mapRegionsData = value;
                    OnPropertyChanged("MapRegionsData");
                }
            }
        }

        public IEnumerable<Transaction> Transactions
        {
            get
            {
                return _transactions;
            }
            private set
            {
                if (_transactions != value)
                {
                    _transactions = value;
                    OnPropertyChanged("Transactions");
                }
            }
        }

        /// <summary>
        /// After GetDealersCompleted each dealer's Percent is its share of the dealers' total.
        /// </summary>
        public IEnumerable<Dealer> Dealers
        {
            get
            {
                return _dealers;
            }
            private set
            {
                if (_dealers != value)
                {
                    _dealers = value;
                    OnPropertyChanged("Dealers");
                }
            }
        }

        public IEnumerable<PlotPoint> Sales
        {
            get
            {
                return _sales;
            }
            private set
            {
                if (_sales != value)
                {
                    _sales = value;
                    OnPropertyChanged("Sales");
                }
            }
        }

        public IEnumerable<ProductPerformance> CarModelPerformance
        {
            get { return _carModelPerformance; }
            private set
            {
                if (_carModelPerformance != value)
                {
                    _carModelPerformance = value;
                    OnPropertyChanged("CarModelPerformance");
                }
            }
        }

        public IEnumerable<SalesPersonPerformance> SalesPersonPerformance
        {
            get
            {
                return _salesPersonPerformance;
            }
            private set
            {
                if (_salesPersonPerformance != value)
                {
                    _salesPersonPerformance = value;
                    OnPropertyChanged("SalesPersonPerformance");
                }
            }
        }

        /// <summary>
        /// Get-only; the view sees trail changes through the ObservableCollection's own
        /// notifications.
        /// </summary>
        public ObservableCollection<BreadCrumbViewModel> BreadCrumbs
        {
            get { return _breadCrumbs; }
        }

        /// <summary>
        /// Raises a change notification even for the same value, but reloads the report only when
        /// the value differs.
        /// </summary>
        public ReportPeriod SelectedPeriod
        {
            get
            {
                return _selectedPeriod;
            }
            set
            {
                if (_selectedPeriod != value)
                {
                    _selectedPeriod = value;
                    RefreshReportData();
                }
                OnPropertyChanged("SelectedPeriod");
            }
        }

        /// <summary>
        /// Same pattern as SelectedPeriod: notify always, reload only on a real change.
        /// </summary>
        public MeasureType SelectedMeasure
        {
            get
            {
                return _selectedMeasure;
            }
            set
            {
                if (_selectedMeasure != value)
                {
                    _selectedMeasure = value;
                    RefreshReportData();
                }
                OnPropertyChanged("SelectedMeasure");
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged("IsBusy");
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Called by the view with the imported state shape names; if dealers are already loaded
        /// the elements are built now, otherwise GetDealersCompleted builds them. A second call
        /// replaces the names and rebuilds.
        /// </summary>
        public void RegisterMapStatesElements(IEnumerable<string> mapElementNames)
        {
            _mapElementStateNames = mapElementNames;
            _isMapStatesLayerImported = true;

            if (_isMapStatesLayerImported && _isDealersLoaded)
            {
                CreateMapStateElements();
            }
        }

        /// <summary>
        /// Same handshake as RegisterMapStatesElements, for region shapes.
        /// </summary>
        public void RegisterMapRegionElements(IEnumerable<string> mapElementNames)
        {
            _mapElementRegionNames = mapElementNames;
            _isMapRegionsLayerImported = true;

            if (_isMapRegionsLayerImported && _isDealersLoaded)
            {
                CreateMapRegionElements();
            }
        }

        /// <summary>
        /// Filter fields change before RefreshReportData because the report worker reads them when
        /// it runs; the trail becomes root then region.
        /// </summary>
        public void SelectRegion(string regionName)
        {
            _filterByType = FilterType.ByRegion;
            _filter = regionName;

            SetBreadCrumbs(new BreadCrumbViewModel(regionName, regionName));
            RefreshReportData();
        }

        /// <summary>
        /// The caller passes the region because the state name alone does not give it; the trail
        /// becomes root, region, state.
        /// </summary>
        public void SelectState(string region, string stateName)
        {
            _filterByType = FilterType.ByState;
            _filter = stateName;

            SetBreadCrumbs(new BreadCrumbViewModel(region, region), new BreadCrumbViewModel(stateName, stateName));
            RefreshReportData();
        }

        public void SelectDealer(string dealerId)
        {
            _filterByType = FilterType.ByDealership;
            _filter = dealerId;

            // Requires dealers to have loaded and one of them to have this Id, otherwise First
            // throws; the filter fields above are already changed by then.
            var value = Dealers.First(x => x.Id == dealerId);

            SetBreadCrumbs(new BreadCrumbViewModel(value.Region, value.Region),
                new BreadCrumbViewModel(value.State, value.State), new BreadCrumbViewModel(value.Id, value.Name));
            RefreshReportData();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Removes every crumb except the root, from the end so indexes stay valid, then appends
        /// the path. Example: [root, regionA, stateB] with SetBreadCrumbs(regionC) becomes [root,
        /// regionC].
        /// </summary>
        private void SetBreadCrumbs(params BreadCrumbViewModel[] path)
        {
            for (var i = BreadCrumbs.Count - 1; i > 0; i--)
            {
                BreadCrumbs.RemoveAt(i);
            }

            foreach (var bc in path)
            {
                BreadCrumbs.Add(bc);
            }
        }

        /// <summary>
        /// Ignores crumbs not in the trail and the last crumb, which is already the current filter.
        /// Example: with [root, region, state, dealer], clicking region at index 1 removes two
        /// crumbs and sets the filter type to (FilterType)1 with the region's value as filter.
        /// </summary>
        public void BreadCrumbClicked(BreadCrumbViewModel bc)
        {
            var index = BreadCrumbs.IndexOf(bc);
            if (index != -1 && index < BreadCrumbs.Count - 1)
            {
                for (var i = BreadCrumbs.Count - 1; i > index; i--)
                {
                    BreadCrumbs.RemoveAt(i);
                }
                _filterByType = (FilterType)index;
                _filter = bc.Value;
                RefreshReportData();
            }
        }

        /// <summary>
        /// A request made while a report load is running is kept, and GetReportCompleted loads it
        /// when the running load ends, so the report ends on the latest selection.
        /// </summary>
        private void RefreshReportData()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker, so while
            // a load runs the request is only recorded.
            if (!_workerReportData.IsBusy)
            {
                // Dealer selections reload without raising the busy indicator; the other filters
                // raise it.
                if (_filterByType != FilterType.ByDealership)
                {
                    IsBusy = true;
                }
                // Every completed report load clears IsBusy again, once dealers and transactions
                // have loaded too.
                _workerReportData.RunWorkerAsync();
            }
            else
            {
                // Several requests during one load collapse into a single reload.
                _isReportDataRequested = true;
            }
        }

        /// <summary>
        /// On error, cancellation or a result that is not a Transaction sequence, Transactions
        /// stays unset and _isTransactionsLoaded stays false, so the all-loaded check in the
        /// handlers never passes.
        /// </summary>
        private void GetTransactionsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // do not process result if no data was found or error was raised 
            if (e.Error != null)
            {
                DebugManager.LogError("DashboardViewModel Error occurred in GetTransactionsCompleted \n" + e.Error);
                return;
            }
            if (e.Cancelled)
            {
                return;
            }
            // start performance measurements
            DebugManager.Time("DashboardViewModel -> Processing transactions");

            // get data from e.Result 
            var result = e.Result as IEnumerable<Transaction>;

            // check results for null
            if (result == null)
            {
                DebugManager.LogError("DashboardViewModel Error: No transactions found in GetTransactionsCompleted");
                return;
            }

            // iterating over IEnumerable multiple time can have performance impact, we do .ToList() in this case
            var transactions = result as IList<Transaction> ?? result.ToList();

            // ready to set the view models properties - data source from background thread
            DebugManager.LogTrace("DashboardViewModel loaded transactions: " + result.Count());

            Transactions = transactions;

            // hide busy indicator if all async methods are completed
            _isTransactionsLoaded = true;
            if (_isDealersLoaded && _isTransactionsLoaded && _isReportDataLoaded)
            {
                IsBusy = false;
            }
            DebugManager.Time("DashboardViewModel -> Processing transactions");
        }

        /// <summary>
        /// Same failure handling as GetTransactionsCompleted; on failure no map elements are built,
        /// because they need the dealers.
        /// </summary>
        private void GetDealersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // do not process result if no data was found or error was raised 
            if (e.Error != null)
            {
                DebugManager.LogError("DashboardViewModel Error occurred in GetDealersCompleted \n" + e.Error);
                return;
            }
            if (e.Cancelled)
            {
                return;
            }
            // start performance measurements
            DebugManager.Time("DashboardViewModel -> Processing dealers");

            // get data from e.Result 
            var result = e.Result as IEnumerable<Dealer>;

            // check results for null
            if (result == null)
            {
                DebugManager.LogError("DashboardViewModel Error: No dealers found in GetDealersCompleted");
                return;
            }

            // iterating over IEnumerable multiple time can have performance impact, we do .ToList() in this case
            var dealers = result as IList<Dealer> ?? result.ToList();

            // as we are working with sales percentages we need to recalculated them. 
            var totalPercent = dealers.Sum(x => x.Percent);
            var modifiedDealers = new List<Dealer>();
            foreach (var dealer in dealers)
            {
                dealer.Percent = dealer.Percent / totalPercent;
                modifiedDealers.Add(dealer);
            }

            // ready to set the view models properties - data source from background thread
            DebugManager.LogTrace("DashboardViewModel loaded dealers: " + modifiedDealers.Count());

            // Dealers must be set before the map builders below, since they read _dealers
            // directly.
            Dealers = modifiedDealers.ToArray();


            _isDealersLoaded = true;
            // Whichever comes last, this handler or the view's Register call, builds the map
            // elements.
            if (_isMapStatesLayerImported && _isDealersLoaded)
            {
                CreateMapStateElements();
            }
            if (_isMapRegionsLayerImported && _isDealersLoaded)
            {
                CreateMapRegionElements();
            }

            // hide busy indicator if all async methods are completed
            if (_isDealersLoaded && _isTransactionsLoaded && _isReportDataLoaded)
            {
                IsBusy = false;
            }

            // end performance measurements
            DebugManager.Time("DashboardViewModel -> Processing dealers");
        }

        /// <summary>
        /// Runs after each report load; a pending request wins over the result, then errors, then a
        /// null result, and only otherwise are the three report properties set.
        /// </summary>
        private void GetReportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A selection made while this load ran is loaded now, and this older result is dropped.
            if (_isReportDataRequested)
            {
                _isReportDataRequested = false;
                RefreshReportData();
                return;
            }

            // do not process result if no data was found or error was raised 
            if (e.Error != null)
            {
                DebugManager.LogError("DashboardViewModel Error occurred in GetReportCompleted \n" + e.Error);
                // A failed load ends the wait too, so the indicator does not stay and block a retry.
                IsBusy = false;
                return;
            }

            // start performance measurements
            DebugManager.Time("DashboardViewModel -> Processing report");

            // get data from e.Result 
            var result = e.Result as ReportData;

            // check results for null
            if (result == null)
            {
                // A null result returns without touching IsBusy, so the indicator keeps its
                // current state.
                DebugManager.LogError("DashboardViewModel Error: No report data found in GetReportCompleted");
                return;
            }

            // ready to set the view models properties - data source from background thread
            DebugManager.LogTrace("DashboardViewModel loaded sales: " + result.Sales.Count());
            DebugManager.LogTrace("DashboardViewModel loaded sales: " + result.SalesPeople.Count());
            DebugManager.LogTrace("DashboardViewModel loaded sales: " + result.Products.Count());

            Sales = result.Sales;
            CarModelPerformance = result.Products;
            SalesPersonPerformance = result.SalesPeople;

            // From this point every later successful report load passes the flag check below.
            _isReportDataLoaded = true;
            if (_isDealersLoaded && _isTransactionsLoaded && _isReportDataLoaded)
            {
                IsBusy = false;
            }

            // end performance measurements
            DebugManager.Time("DashboardViewModel -> Processing report");
        }

        /// <summary>
        /// Each state name gets the sum of Percent of the dealers whose State equals it exactly,
        /// with case-sensitive string comparison; names with no dealers get 0, and dealers in
        /// states absent from the map are left out. Example: two dealers in one state with shares
        /// 0.1 and 0.15 give that element 0.25.
        /// </summary>
        private void CreateMapStateElements()
        {
            // this ILookup is used to create percentage value for each state
            var lookup = _dealers.ToLookup(x => x.State);

            MapStatesData = _mapElementStateNames
                .Select(x => new MapElementViewModel(x, lookup.Contains(x) ? lookup[x].Sum(z => z.Percent) : 0))
                .ToArray();
        }

        /// <summary>
        /// Same as CreateMapStateElements, grouping dealers by Region instead of State.
        /// </summary>
        private void CreateMapRegionElements()
        {
            // this ILookup is used to create percentage value for each region
            var lookup = _dealers.ToLookup(x => x.Region);

            MapRegionsData = _mapElementRegionNames
                .Select(x => new MapElementViewModel(x, lookup.Contains(x) ? lookup[x].Sum(z => z.Percent) : 0))
                .ToArray();
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate to a local keeps a handler removed on another thread between the
        /// null check and the call from causing a null reference.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
