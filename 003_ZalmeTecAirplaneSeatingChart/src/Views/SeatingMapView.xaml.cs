/*
 * Code-behind for a seating map page that wires map layer events to the seating view model. It
 * waits until both the body layer ("Body_lin") and the seats layer ("Seats_pol") have been
 * imported, in either order, before setting the map's world and window extents. Once the seats
 * layer arrives, its elements are registered with the view model and the page starts listening for
 * "SelectedClass" changes so it can pan to the enabled seats. Clicks and hovers on seat elements
 * are passed to the view model by element name, and hovering also places a tooltip beside the
 * seat.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using ZalmeTec.AirplaneSeatingChart.Models;
using ZalmeTec.AirplaneSeatingChart.ViewModels;
using Infragistics.Controls.Maps;
using IGExtensions.Framework.Controls;

namespace ZalmeTec.AirplaneSeatingChart.Views
{
    public partial class SeatingMapView : NavigationPage
    {
        #region Members

        private readonly SeatingMapViewModel _vm;
        private bool _bodyLayerLoaded;
        private bool _seatsLayerLoaded;

        #endregion Members

        #region Constructor

        public SeatingMapView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the XAML sets the DataContext; the cast
            // throws if it is not a SeatingMapViewModel.
            _vm = (SeatingMapViewModel)DataContext;
        }

        #endregion Constructor

        /// <summary>
        /// Returns a value indicating the data context used to navigate to this page.
        /// </summary>
        /// <returns>A string showing data context used to navigate to this page.</returns>
        public override string GetNavigationContext()
        {
            return base.GetNavigationContext();
        }

        /// <summary>
        /// Applies settings based on the navigation context.
        /// </summary>
        /// <param name="e">A NavigationEventArgs that contains the event data.</param>
        protected override void OnPageNavigated(NavigationEventArgs e)
        {
            base.OnPageNavigated(e);
        }

        #region Event Handlers

        private void MapLayerImported(object sender, Infragistics.Controls.Maps.MapLayerImportEventArgs e)
        {
            // Only newly added layers matter; any other import action is ignored.
            if (e.Action != MapLayerImportAction.Added)
                return;

            var mapLayer = (MapLayer)sender;
            switch (mapLayer.Name)
            {
                case "Body_lin":
                    _bodyLayerLoaded = true;
                    TrySetMapWindow();
                    break;
                case "Seats_pol":
                    _seatsLayerLoaded = true;

                    // Register map elements with viewmodel
                    _vm.RegisterMapElements(mapLayer.Elements);
                    // Subscribing after registration ensures GetMapElementViewModel can resolve
                    // every seat name when a property change arrives.
                    _vm.PropertyChanged += VmPropertyChanged;

                    TrySetMapWindow();
                    break;
            }
        }

        private void VmPropertyChanged(
            object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedClass":

                    // Set window to selected seats
                    Rect windowRect = Rect.Empty;
                    // Builds the union of the bounds of all seats that are not disabled; the first
                    // enabled seat seeds the rectangle. For example, seats at (0,0,10,10) and
                    // (20,0,10,10) give (0,0,30,10).
                    foreach (var seat in xamMap.Layers["Seats_pol"].Elements)
                    {
                        if (_vm.GetMapElementViewModel(seat.Name).IsDisabled)
                            continue;

                        if (windowRect == Rect.Empty)
                            windowRect = seat.WorldRect;
                        else
                            windowRect.Union(seat.WorldRect);
                    }

                    if (windowRect != Rect.Empty)
                    {
                        // The zoom is first reset to the whole seats layer, then only the center
                        // moves. With the rectangle (0,0,30,10), the center becomes (15,5).
                        xamMap.WindowRect = xamMap.Layers["Seats_pol"].WorldRect;
                        xamMap.WindowCenter = new Point(
                            windowRect.X + (windowRect.Width / 2),
                            windowRect.Y + (windowRect.Height / 2));
                    }
                    break;
            }
        }

        private void MapElementClick(
            object sender,
            Infragistics.Controls.Maps.MapElementClickEventArgs e)
        {
            if (e.Element.Layer.Name == "Seats_pol")
            {
                _vm.SelectElement(e.Element.Name);
            }
        }

        private void MapElementHover(
            object sender,
            Infragistics.Controls.Maps.MapElementHoverEventArgs e)
        {
            if (e.Element.Layer.Name == "Seats_pol")
            {
                _vm.HoverElement(e.Element.Name);
                
                var map = (Infragistics.Controls.Maps.XamMap)sender;
                // ActualSymbolOrigin is in the map's own coordinates; the root canvas transform
                // maps it to viewport coordinates, which the tooltip canvas uses.
                var center = e.Element.ActualSymbolOrigin;
                center = map.Viewport.RootCanvas.RenderTransform.Transform(center);

                PositionTooltip(center);
            }
        }

        private void MapElementUnhover(
            object sender,
            Infragistics.Controls.Maps.MapElementHoverEventArgs e)
        {
            if (e.Element.Layer.Name == "Seats_pol")
            {
                _vm.UnhoverElement();
            }
        }

        #endregion Event Handlers

        #region Methods

        private void TrySetMapWindow()
        {
            // Each layer can finish importing first, so both flags are required: the world extent
            // comes from the body layer and the window from the seats layer.
            if (!_bodyLayerLoaded || !_seatsLayerLoaded)
                return;

            xamMap.WorldRect = xamMap.Layers["Body_lin"].WorldRect;
            xamMap.WindowRect = xamMap.Layers["Seats_pol"].WorldRect;
        }

        private void PositionTooltip(Point elementCenter)
        {
            // Places the tooltip 15 pixels to the right of the seat center, truncated to whole
            // pixels.
            var x = (int)(elementCenter.X) + 15;
            var y = (int)(elementCenter.Y);
            // Set height of tooltip
            tooltip.Measure(
                new Size(
                    Double.PositiveInfinity,
                    Double.PositiveInfinity));
            // Measuring with unlimited space gives the tooltip's natural height, so it can be
            // centered vertically on the seat. For a center of (100.7, 200.2) and a height of 40,
            // the tooltip's top-left becomes (115, 180).
            var toolTipHt = (int)(tooltip.DesiredSize.Height);
            // Reduce y (top) coord by 1/2 height of tooltip
            y = y - toolTipHt / 2;

            // Position completed tooltip in proper position for the symbol
            Canvas.SetLeft(tooltip, x);
            Canvas.SetTop(tooltip, y);
        }

        #endregion Methods
    }
}
