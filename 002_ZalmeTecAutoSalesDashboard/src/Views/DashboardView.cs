/*
 * Connects the shared dashboard view model to an Infragistics map, a dealer grid and two
 * performance grids on a WPF page. The constructor marks the model busy, subscribes to its
 * property changes and retargets four panel storyboards. On Loaded, and again on each matching
 * property change, the Update methods rebuild the dealer symbols, disable zero-value states and
 * regions, and relabel the Sales columns. Map clicks, dealer icon clicks and breadcrumb clicks all
 * pass through MapElementClick, which zooms the map, filters the visible shapes and symbols, and
 * reports the selection to the view model. _selectedDealer holds the highlighted icon shared by
 * these handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Infragistics.Controls.Maps;
using Infragistics.Windows.DataPresenter;
using IGExtensions.Framework.Extensions;
using ZalmeTec.AutoSalesDashboard.Assets.Resources;
using ZalmeTec.AutoSalesDashboard.Models;
using ZalmeTec.AutoSalesDashboard.ViewModels;

namespace ZalmeTec.AutoSalesDashboard.Views
{
    public partial class DashboardView : Page
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor by casting DataContext; every handler reads the view model
        /// through this field.
        /// </summary>
        private readonly DashboardViewModel _vm;

        #endregion

        #region Ctor

        public DashboardView()
        {
            InitializeComponent();
            // The update work waits for Loaded because it needs the xamMap layers that XAML
            // creates.
            Loaded += DashboardView_Loaded;
            BusyIndicator.VerticalAlignment = VerticalAlignment.Stretch;
            DataContext = DashboardManager.ViewModel;
            // The shared DashboardManager.ViewModel must be a DashboardViewModel, or this cast
            // throws an InvalidCastException.
            _vm = (DashboardViewModel)DataContext;
            _vm.IsBusy = true;
            // Later changes to Dealers, MapStatesData, MapRegionsData or SelectedPeriod reach
            // VmPropertyChanged through this subscription.
            _vm.PropertyChanged += VmPropertyChanged;
            _rightPanelExpanded = (Storyboard)FindResource("RightPanelExpanded");
            _rightPanelCollapsed = (Storyboard)FindResource("RightPanelCollapsed");
            _bottomPanelExpanded = (Storyboard)FindResource("BottomPanelExpanded");
            _bottomPanelCollapsed = (Storyboard)FindResource("BottomPanelCollapsed");
            // The storyboards come from resources, and their target property is set here to the
            // GridExtension column width and row height. Begin in the toggle handlers therefore
            // animates the panel sizes.
            Storyboard.SetTargetProperty(_rightPanelExpanded, new PropertyPath(GridExtension.ColumnWidthProperty));
            Storyboard.SetTargetProperty(_rightPanelCollapsed, new PropertyPath(GridExtension.ColumnWidthProperty));
            Storyboard.SetTargetProperty(_bottomPanelExpanded, new PropertyPath(GridExtension.RowHeightProperty));
            Storyboard.SetTargetProperty(_bottomPanelCollapsed, new PropertyPath(GridExtension.RowHeightProperty));
        }
        private void DashboardView_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDealers();
            UpdateMapStatesData();
            UpdateSelectedPeriod();
            UpdateMapRegionsData();
            // Busy is cleared when at least one of the three collections is non-null. If all are
            // still null, the indicator stays visible.
            if (DashboardManager.ViewModel.Dealers != null || DashboardManager.ViewModel.MapStatesData != null || 
                DashboardManager.ViewModel.MapRegionsData != null)
            {
                DashboardManager.ViewModel.IsBusy = false;
                BusyIndicator.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Event Handlers

        private void MapLayerImported(object sender, MapLayerImportEventArgs e)
        {
            var mapLayer = sender as MapLayer;
            // Import raises several phases, and only the End phase of a named MapLayer is handled.
            if (e.Action != MapLayerImportAction.End || mapLayer == null)
                return;

            switch (mapLayer.Name)
            {
                case "statesLayer":
                    //scale the map window and world rect 
                    xamMap.WindowRect = xamMap.WorldRect = xamMap.Layers["statesLayer"].WorldRect;
                    xamMap.Layers["regionsLayer"].WorldRect = xamMap.WorldRect;
                    xamMap.Layers["symbolsLayer"].WorldRect = xamMap.WorldRect;
                    // The view model gets the imported shape names so it knows which states exist
                    // on the map.
                    _vm.RegisterMapStatesElements(mapLayer.Elements.Select(x => x.Name));
                    break;
                case "regionsLayer":
                    _vm.RegisterMapRegionElements(mapLayer.Elements.Select(x => x.Name));
                    break;
            }
        }
        private void MapElementClick(object sender, MapElementClickEventArgs e)
        {
            // The map zooms to the clicked element's bounds before the layer-specific filtering.
            xamMap.WindowRect = e.Element.WorldRect;
            switch (e.Element.Layer.Name)
            {
                case "symbolsLayer":
                    XamGrid.SelectedItems.Records.Clear();
                    // Symbol names are dealer Ids (see AddMapElements), so the matching grid
                    // record is found by Id. Adding it raises XamGrid_SelectedItemsChanged, which
                    // tells the view model.
                    XamGrid.SelectedItems.Records.Add(XamGrid.Records.FirstOrDefault(x => ((Dealer)((DataRecord)x).DataItem).Id == e.Element.Name));
                    break;
                case "statesLayer":
                    // A state shape carries its region in the REGION attribute, so the view model
                    // receives both region and state. The highlighted icon is unmarked, but the
                    // field still references it.
                    _vm.SelectState(e.Element.GetProperty("REGION").ToString(), e.Element.Name);
                    if (_selectedDealer != null)
                        _selectedDealer.IsSelected = false;

                    // Only the clicked state remains visible, and only dealers whose State equals
                    // its name keep their symbols. Elements[name] can return no element, which
                    // FirstOrDefault turns into a skipped null.
                    foreach (var map in xamMap.Layers["statesLayer"].Elements)
                        map.Visibility = map.Name != e.Element.Name ? Visibility.Collapsed : Visibility.Visible;

                    foreach (var dealer in _vm.Dealers)
                    {
                        var symbol = xamMap.Layers["symbolsLayer"].Elements[dealer.Id].FirstOrDefault();
                        if (symbol != null)
                            symbol.Visibility = dealer.State == e.Element.Name ? Visibility.Visible : Visibility.Collapsed;
                    }
                    break;
                case "regionsLayer":
                    _vm.SelectRegion(e.Element.Name);
                    if (_selectedDealer != null)
                        _selectedDealer.IsSelected = false;

                    // A region click keeps every state whose REGION attribute equals the region
                    // name. For example, clicking a region named West leaves all West states
                    // visible.
                    foreach (var map in xamMap.Layers["statesLayer"].Elements)
                        map.Visibility = map.GetProperty("REGION").ToString() != e.Element.Name ? Visibility.Collapsed : Visibility.Visible;

                    foreach (var dealer in _vm.Dealers)
                    {
                        var symbol = xamMap.Layers["symbolsLayer"].Elements[dealer.Id].FirstOrDefault();
                        if (symbol != null)
                            symbol.Visibility = dealer.Region == e.Element.Name ? Visibility.Visible : Visibility.Collapsed;
                    }
                    break;
                default:
                    // An element from any layer other than the three named ones throws.
                    throw new NotImplementedException("Symbol Layer not found");
            }
        }
        /// <summary>
        /// Moves the highlight to the clicked icon, then replays a map click on the MapElement
        /// stored in its Tag, with a null sender.
        /// </summary>
        private void DealerIconClick(object sender, MouseButtonEventArgs e)
        {
            if (_selectedDealer != null)
                _selectedDealer.IsSelected = false;
            _selectedDealer = (DealerIconView)sender;
            _selectedDealer.IsSelected = true;

            var element = (MapElement)_selectedDealer.Tag;
            MapElementClick(null, new MapElementClickEventArgs(element));
        }
        private void XamGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // An empty selection, such as right after the Clear in MapElementClick, is ignored.
            // Otherwise the first record is scrolled to, activated, and its dealer Id is sent to
            // the view model.
            if (XamGrid.SelectedItems.Records.Count > 0)
            {
                XamGrid.BringRecordIntoView(XamGrid.SelectedItems.Records[0]);
                XamGrid.SelectedItems.Records[0].IsActive = true;

                _vm.SelectDealer(((Dealer)((DataRecord)XamGrid.SelectedItems.Records[0]).DataItem).Id);
            }
        }
        private void BreadCrumbsButtonClick(object sender, RoutedEventArgs e)
        {
            var breadCrumb = (BreadCrumbViewModel)((Button)sender).DataContext;
            // Clicking the last crumb, the current level, does nothing.
            if (breadCrumb.Equals(_vm.BreadCrumbs.Last()))
                return;

            _vm.BreadCrumbClicked(breadCrumb);
            MapElement element;
            // The position is read after the view model has handled the click. Position 1 maps to
            // a region, 2 to a state and 3 to a dealer symbol. Any other position, including 0 or
            // -1 when absent, gives null.
            switch (_vm.BreadCrumbs.IndexOf(breadCrumb))
            {
                case 1:
                    element = xamMap.Layers["regionsLayer"].Elements[breadCrumb.Value].FirstOrDefault();
                    break;
                case 2:
                    element = xamMap.Layers["statesLayer"].Elements[breadCrumb.Value].FirstOrDefault();
                    break;
                case 3:
                    element = xamMap.Layers["symbolsLayer"].Elements[breadCrumb.Value].FirstOrDefault();
                    break;
                default:
                    element = null;
                    break;
            }

            if (element != null)
                MapElementClick(null, new MapElementClickEventArgs(element));
            else
            {
                // With no element to replay, the map zooms back out to the whole world and every
                // dealer symbol is shown again.
                xamMap.WindowRect = xamMap.WorldRect;
                foreach (var dealer in _vm.Dealers)
                {
                    var symbol = xamMap.Layers["symbolsLayer"].Elements[dealer.Id].FirstOrDefault();
                    if (symbol != null)
                        symbol.Visibility = Visibility.Visible;
                }
            }
        }
        private void ElementHover(object sender, MapElementHoverEventArgs e)
        {
            // A new dark gray brush is set on each hover, and ElementUnhover removes it by setting
            // Fill to null.
            e.Element.Fill = new SolidColorBrush(Colors.DarkGray);
        }
        private void ElementUnhover(object sender, MapElementHoverEventArgs e)
        {
            e.Element.Fill = null;
        }

        #endregion

        #region Methods

        private void UpdateDealers()
        {
            if (_vm.Dealers == null)
                return;
            AddMapElements();
        }
        private void UpdateMapStatesData()
        {
            if (_vm.MapStatesData == null)
                return;

            // Only entries with Value 0 are touched: their state shapes stop being clickable,
            // selectable and sensitive. Nothing here re-enables a shape whose value later becomes
            // non-zero.
            foreach (var element in _vm.MapStatesData)
            {
                if (element.Value != 0)
                    continue;
                var map = xamMap.Layers["statesLayer"].Elements[element.Name].FirstOrDefault();
                if (map != null)
                {
                    map.IsClickable = false;
                    map.IsSelectable = false;
                    map.IsSensitive = false;
                }
            }
        }
        private void UpdateMapRegionsData()
        {
            if (_vm.MapRegionsData == null)
                return;

            foreach (var element in _vm.MapRegionsData)
            {
                if (element.Value != 0)
                    continue;
                // Same rule as UpdateMapStatesData, applied by name to the regions layer.
                var map = xamMap.Layers["regionsLayer"].Elements[element.Name].FirstOrDefault();
                if (map != null)
                {
                    map.IsClickable = false;
                    map.IsSelectable = false;
                    map.IsSensitive = false;
                }
            }
        }
        private void UpdateSelectedPeriod()
        {
            // A period not listed below leaves the label as initialised.
            var label = "";
            switch (_vm.SelectedPeriod)
            {
                case ReportPeriod.TwelveMonths:
                    label = AppStrings.Last_12_Months;
                    break;
                case ReportPeriod.YearToDate:
                    label = AppStrings.Year_To_Date;
                    break;
                case ReportPeriod.Quarter:
                    label = AppStrings.Last_Quarter;
                    break;
                case ReportPeriod.Month:
                    label = AppStrings.Last_Month;
                    break;
                case ReportPeriod.Week:
                    label = AppStrings.Last_Week;
                    break;
            }

            // Both performance grids share the label, which is read from the first field layout's
            // Sales field.
            XamDataGridSalesPersonPerformance.FieldLayouts[0].Fields["Sales"].Label = label;
            XamDataGridCarModelPerformance.FieldLayouts[0].Fields["Sales"].Label = label;
        }
        private void VmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property name is ignored.
            switch (e.PropertyName)
            {
                case "Dealers":
                    UpdateDealers();
                    break;
                case "MapStatesData":
                    UpdateMapStatesData();
                    break;
                case "MapRegionsData":
                    UpdateMapRegionsData();
                    break;
                case "SelectedPeriod":
                    UpdateSelectedPeriod();
                    break;
            }
        }
        private void AddMapElements()
        {
            // Symbols are rebuilt from the current dealer list, so this method needs a non-null
            // Dealers.
            if (_vm.Dealers == null)
                return;

            // Loaded and the Dealers change can each run this more than once: the symbols are
            // replaced, not added again.
            xamMap.Layers["symbolsLayer"].Elements.Clear();
            foreach (var dealer in _vm.Dealers)
            {
                // X is longitude and Y is latitude. The projection converts them into the map
                // space that the states layer set up on import.
                var position = new Point(dealer.Longitude, dealer.Latitude);
                var origin = xamMap.MapProjection.ProjectToMap(position);
                // Name is the dealer Id so that clicks, breadcrumbs and visibility filters can
                // find the symbol by Elements[id]. The dealer object itself serves as the tooltip
                // content.
                var symbol = new SymbolElement
                {
                    Value = dealer.Percent,
                    Name = dealer.Id,
                    ToolTip = dealer,
                    SymbolOrigin = origin,
                    SymbolSize = 10,
                    SymbolType = MapSymbolType.None
                };
                xamMap.Layers["symbolsLayer"].Elements.Add(symbol);
            }
        }

        private void RightPanelToggleButtonClick(object sender, RoutedEventArgs e)
        {
            // The current flag decides which storyboard runs, and the flag is then flipped. For
            // example, the first click collapses the right panel because the flag starts true.
            if (_isExpandedRightPanel)
                _rightPanelCollapsed.Begin();
            else
                _rightPanelExpanded.Begin();
            _isExpandedRightPanel = !_isExpandedRightPanel;

        }
        private void BottomPanelToggleButtonClick(object sender, RoutedEventArgs e)
        {
            if (_isExpandedBottomPanel)
                _bottomPanelCollapsed.Begin();
            else
                _bottomPanelExpanded.Begin();
            _isExpandedBottomPanel = !_isExpandedBottomPanel;
        }
        private void XamMapMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion

        #region Field Definition

        /// <summary>
        /// Both panels are assumed expanded at start, so the first toggle plays the collapse
        /// animation.
        /// </summary>
        private bool _isExpandedBottomPanel = true;
        private bool _isExpandedRightPanel = true;
        /// <summary>
        /// Set by DealerIconClick and unmarked by state and region clicks, without being cleared.
        /// </summary>
        private DealerIconView _selectedDealer;
        private Storyboard _rightPanelExpanded;
        private Storyboard _rightPanelCollapsed;
        private Storyboard _bottomPanelExpanded;
        private Storyboard _bottomPanelCollapsed;

        #endregion
    }
}
