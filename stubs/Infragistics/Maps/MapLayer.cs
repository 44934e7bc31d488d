// Stand-in for the Infragistics MapLayer: holds the elements its reader imports and raises Imported.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace Infragistics.Controls.Maps
{
    [RuntimeNameProperty("Name")]
    public class MapLayer
    {
        private bool _isImported;

        public MapLayer()
        {
            Elements = new MapElementCollection(this);
        }

        public event EventHandler<MapLayerImportEventArgs> Imported;

        public string Name { get; set; }

        public MapElementCollection Elements { get; }

        public Rect WorldRect { get; set; }

        public ShapeFileReader Reader { get; set; }

        public DataTemplate MarkerTemplate { get; set; }

        /// <summary>
        /// Reads the layer's shapefile once, then raises Imported with Added and with End.
        /// </summary>
        internal void Import()
        {
            if (Reader == null || _isImported)
            {
                return;
            }
            _isImported = true;

            var worldRect = Rect.Empty;
            foreach (var element in Reader.Read())
            {
                Elements.Add(element);
                worldRect.Union(element.WorldRect);
            }
            WorldRect = worldRect;

            var handler = Imported;
            if (handler != null)
            {
                handler(this, new MapLayerImportEventArgs(MapLayerImportAction.Added));
                handler(this, new MapLayerImportEventArgs(MapLayerImportAction.End));
            }
        }
    }

    public class MapElementCollection : Collection<MapElement>
    {
        private readonly MapLayer _layer;

        internal MapElementCollection(MapLayer layer)
        {
            _layer = layer;
        }

        public IEnumerable<MapElement> this[string name]
        {
            get { return this.Where(element => element.Name == name); }
        }

        protected override void InsertItem(int index, MapElement item)
        {
            item.Layer = _layer;
            base.InsertItem(index, item);
        }
    }

    public enum MapLayerImportAction
    {
        Added,
        End
    }

    public class MapLayerImportEventArgs : EventArgs
    {
        public MapLayerImportEventArgs(MapLayerImportAction action)
        {
            Action = action;
        }

        public MapLayerImportAction Action { get; }
    }
}
