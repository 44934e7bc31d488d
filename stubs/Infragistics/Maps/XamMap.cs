// Stand-in for the Infragistics XamMap: it imports its layers' shapefiles when it loads and keeps the
// world and window rectangles. It draws nothing, so no pointer event is raised.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Maps
{
    public class XamMap : Control
    {
        public XamMap()
        {
            Layers = new MapLayerCollection();
            MapProjection = new MapProjection();
            Viewport = new MapViewport();
            Loaded += (sender, e) =>
            {
                foreach (var layer in Layers)
                {
                    layer.Import();
                }
            };
        }

#pragma warning disable 67 // raised by the pointer handling of a drawn map
        public event EventHandler<MapElementClickEventArgs> ElementClick;
        public event EventHandler<MapElementHoverEventArgs> ElementHover;
        public event EventHandler<MapElementHoverEventArgs> ElementUnhover;
#pragma warning restore 67

        public MapLayerCollection Layers { get; }

        public MapProjection MapProjection { get; }

        public MapViewport Viewport { get; }

        public Rect WorldRect { get; set; }

        public Rect WindowRect { get; set; }

        public Point WindowCenter
        {
            get { return new Point(WindowRect.X + WindowRect.Width / 2, WindowRect.Y + WindowRect.Height / 2); }
            set { WindowRect = new Rect(value.X - WindowRect.Width / 2, value.Y - WindowRect.Height / 2, WindowRect.Width, WindowRect.Height); }
        }
    }

    public class MapLayerCollection : Collection<MapLayer>
    {
        public MapLayer this[string name]
        {
            get { return this.First(layer => layer.Name == name); }
        }
    }

    public class MapProjection
    {
        /// <summary>
        /// Longitude and latitude into the map plane, where shapes are read with y pointing down.
        /// </summary>
        public Point ProjectToMap(Point lonLat)
        {
            return new Point(lonLat.X, -lonLat.Y);
        }
    }

    public class MapViewport
    {
        public MapViewport()
        {
            RootCanvas = new Canvas();
        }

        public Canvas RootCanvas { get; }
    }
}
